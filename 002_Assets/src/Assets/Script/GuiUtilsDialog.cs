/*
 * Shows a texture for a set time with a fade in and a fade out. ShowDialog starts the timer. Each
 * Draw call then takes the frame's delta time, draws with a computed alpha and advances the time.
 * Once time_limit is reached, Draw hides the dialog and resets its fields.
 */
using UnityEngine;


// 時間経過でフェード等を実施する場合に利用するクラス
[System.Serializable]
public class GuiUtilsDialog {
	public Rect rect;
	public float time;
	public bool show;
	public float time_limit;
	public float alpha;

	// constructor
	public GuiUtilsDialog(float left, float top, float width, float height)  {
		this.rect = new Rect(left, top, width, height);
	}


	// 表示開始時の処理
	public virtual void  ShowDialog(float t_limit)  {
		this.time = 0;

		// 表示時間を設定
		this.time_limit= t_limit;

		// 表示状態をtrue
		this.show = true;

		// The alpha starts at 0.1, the same value Draw resets it to, so every showing fades in
		// from the same point.
		this.alpha = 0.1f;

	}


	// 描画
	public virtual void  Draw(Texture2D texture, float deltaTime)  {

		if(this.show) {
			// 表示中の場合
			// 現在の色を保管
			Color bak_color;
			bak_color= GUI.color;
			
			this.DoDraw(this.rect, texture);
			
			// 色を戻しておく
			GUI.color = bak_color;
			
			// 時間加算
			this.time+= deltaTime;

			// 時間チェック
			if(this.time >= this.time_limit) {
				this.show= false;
				this.time= 0;
				this.time_limit= 0;
				this.alpha= 0.1f;
			}
		}
	}

	public virtual void  DoDraw(Rect rect, Texture2D texture)  {
		if(texture!=null) {
			// フェード処理、0=透明、1=そのまま（※カラー用）
			// 時間で透明度を計算
			if(this.time < this.time_limit * 0.2f) {
				this.alpha+= 0.05f;
			}
			else if(this.time > this.time_limit * 0.7f) {
				this.alpha-= 0.02f;
			}
			else {
				this.alpha= 1f;
			}
			
			// alpha計算
			GUI.color= new Color(1.0f,1.0f,1.0f, this.alpha);

			GUI.DrawTexture(rect, texture);
		}
	}

}
