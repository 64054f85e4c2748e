/*
 * Draws a texture in a fixed rect, with an optional color effect that changes on every call. Start
 * picks a mode: none, blink or click. Each Draw call then advances that mode's counter, sets
 * GUI.color, draws the texture and puts the previous color back. End clears the mode and the
 * counter.
 */
using UnityEngine;


[System.Serializable]
public class GuiUtils {

	public static int GUI_NONE=0;
	public static int GUI_BRINK=1;
	public static int GUI_CLICK=2;

	public int running=GuiUtils.GUI_NONE;
	public float count;
	public Color change_color;
	public Rect running_rect;
	public Rect rect_ignore=new Rect(0.0f,0.0f,0.0f,0.0f);
	public Rect rect;

	// constructor
	public GuiUtils(float left, float top, float width, float height)  {
		this.rect = new Rect(left, top, width, height);
	}


	/// <summary>
	/// End runs first so that count goes back to 0, and the new effect starts from the beginning of
	/// its cycle.
	/// </summary>
	public virtual void  Start(int running)  {
		// 実行中の場合は強制終了
		this.End();

		this.running= running;
	}

	// 描画
	public virtual void  Draw(Texture2D texture)  {
		if(texture!=null) {


			// 現在の色を保管
			Color bak_color;
			bak_color= GUI.color;

			// 表示位置のみ保管
			Rect temp_rect;
			temp_rect= this.rect;

			// 別処理
			// 点滅等を実施する場合はここで変更用の色をセットする
			if(this.running== GuiUtils.GUI_BRINK) {
				this.Brink();
			}
			else if(this.running== GuiUtils.GUI_CLICK) {
				this.Click();
			}

			GUI.DrawTexture(temp_rect, texture);

			// 色を戻しておく
			GUI.color = bak_color;
		}
	}

	// 色を指定した上での描画
	public virtual void  DrawWithColor(Color color, Texture2D texture)  {

		// 現在の色を保管
		Color bak_color;
		bak_color= GUI.color;

		// 指定された色を設定
		GUI.color = color;

		// 描画
		this.Draw(texture);

		// 色を戻しておく
		GUI.color = bak_color;
	}

	public virtual void  End()  {
		this.running= GuiUtils.GUI_NONE;
		this.count=0;
	}

	public virtual void  Brink()  {
		// カウンター
		float sa;
		sa= this.count%2;

		// count%2 makes a cycle of 2 units. From 0 to 1 the alpha rises with sa, it stays at 1
		// until 1.5, and then (2-sa)*2 brings it from 1 down to 0. At 0.008 per call, one cycle
		// takes 250 Draw calls.
		if(sa < 1) {
			this.change_color= new Color(1.0f,1.0f,1.0f,sa);
		}
		else if(sa < 1.5) {
			this.change_color= new Color(1.0f,1.0f,1.0f,1.0f);
		}
		else {
			this.change_color= new Color(1.0f,1.0f,1.0f,(2-sa)*2);
		}
		this.count+= 0.008f;

		GUI.color= this.change_color;
	}

	public virtual void  Click()  {
		// 半透明の白に近づいていくような色を作成
		float sa= this.count + 0.3f;
		this.change_color= new Color(0.8f, 0.8f, 0.8f, sa);

		this.count+= 0.01f;

		GUI.color= this.change_color;
	}


}
