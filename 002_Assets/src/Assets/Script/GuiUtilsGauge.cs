/*
 * Draws a gauge made of a background, a left cap of 10% width, a bar over the remaining 90% and a
 * front overlay. A separate full texture is used when the value equals GAUGE_MAX. SetNextValue
 * sets the target value and the target bar width (limit). Each Draw call then moves the bar width
 * toward limit by one UPDOWN step and moves current toward next_gauge by one unit, so the gauge
 * animates over many frames.
 */
using UnityEngine;


[System.Serializable]
public class GuiUtilsGauge {
	public Rect rect;
	public Rect rect_gauge;
	public Rect rect_gauge_l;
	public Texture2D t_gauge;
	public Texture2D t_gauge_l;
	public Texture2D t_gauge_back;
	public Texture2D t_gauge_front;
	public Texture2D t_100_gauge;
	public float GAUGE_MAX;
	public float current;	// 表示中の位置
	public float next_gauge;	// 移動するゲージの値
	public int count= 0;
	public float LIMIT_WIDTH;
	public float UPDOWN;
	public float limit;
	public float WIDTH;

	// constructor
	public GuiUtilsGauge(float left, float top, float width, float height, float per, float max)  {
		this.rect = new Rect(left, top, width, height);
		
		// WIDTHを保持
		this.WIDTH= width;
		// 変化率計算
		this.UPDOWN= (width/max);

		this.LIMIT_WIDTH= width * 0.9f;
		
		// The bar starts after the left 10% cap and fills the share per of the remaining 90%. For
		// example, left 0, width 200 and per 0.5 give x 20 and width 90.
		this.rect_gauge = new Rect(left+(width*0.1f), top, (width*0.9f)*per, height);
		this.rect_gauge_l = new Rect(left, top, (width*0.1f), height);
		
		// max設定
		this.GAUGE_MAX= max;
		
		// 最大値&描画中の値
		this.current= (max * per);
		this.next_gauge= this.current;
	}

	// 画像の設定
	public virtual void  SetTextures(Texture2D f, Texture2D b, Texture2D l, Texture2D t, Texture2D max)  {
		this.t_gauge_front= f;
		this.t_gauge_back= b;
		this.t_gauge_l= l;
		this.t_gauge= t;
		this.t_100_gauge= max;
	}

	// ゲージを初期化
	public virtual void  GaugeInit()  {
		this.current= 0;
		this.rect_gauge.width= 0;
	}

	// 次に移動した時の値を再設定
	public virtual void  SetNextValue(int next, bool fix)  {
		// fix=強制セット
		float sa;
		// With fix, the bar width moves by all but one UPDOWN step of the difference, which leaves
		// the last step to Draw. Without fix, only the targets change.
		if(this.current > next) {
			sa= this.current - next;
			
			if(fix) this.rect_gauge.width= this.rect_gauge.width - (this.UPDOWN * (sa-1));
		}
		else if(this.current < next) {
			sa= next - this.current;
			
			if(fix) this.rect_gauge.width= this.rect_gauge.width + (this.UPDOWN * (sa-1));
		}
		this.next_gauge= next;
		
		// Without fix, a positive current first drops by one, and Draw then counts it toward
		// next_gauge one unit per call. With fix, current jumps straight to the target.
		if(this.current > 0) this.current-=1;
		if(fix) this.current= next;
		
		// The target width is the value's share of the 90% bar. For example, LIMIT_WIDTH 180, next
		// 50 and max 100 give 90.
		this.limit= (this.LIMIT_WIDTH * (this.next_gauge/this.GAUGE_MAX));
	}

	// 描画
	public virtual void  Draw(bool calc_only)  {
		// At exactly GAUGE_MAX, only the full texture is drawn and no step runs, so current and
		// the bar width stay as they are on that call.
		if(this.current == this.GAUGE_MAX) {
			// 100%のゲージを描画
			if(!calc_only) this.DoDraw(this.rect, this.t_100_gauge);
		}
		else {
			// ゲージ等増加
			if(!calc_only) this.DoDraw(this.rect, this.t_gauge_back);
			
			// With calc_only, these steps still run, so the animation keeps advancing without
			// anything being drawn.
			if(this.rect_gauge.width < this.limit) {
				this.IncGauge();
			}
			else if(this.rect_gauge.width > this.limit) {
				this.DecGauge();
			}
			
			// ステータス移動
			if(this.current < this.next_gauge) {
				this.current+=1;
			}
			else if(this.current > this.next_gauge) {
				this.current-=1;
			}
			
			// 減っている表現のゲージ
			if(this.current > 0 && !calc_only) this.DoDraw(this.rect_gauge_l, this.t_gauge_l);
			
			// メインゲージ
			if(!calc_only) {
				this.DoDraw(this.rect_gauge, this.t_gauge);
				this.DoDraw(this.rect, this.t_gauge_front);
			}
		}
	}

	// 画像の描画
	public virtual void  DoDraw(Rect rect, Texture2D texture)  {
		if(texture!=null) GUI.DrawTexture(rect, texture);
	}

	// ゲージ増加
	public virtual void  IncGauge()  {
		// The bar grows by one UPDOWN step per call and snaps to limit on the last step, so it
		// never overshoots.
		if(this.rect_gauge.width+this.UPDOWN < this.limit) {
			this.rect_gauge = new Rect(this.rect_gauge.xMin, this.rect_gauge.yMin, this.rect_gauge.width+this.UPDOWN, this.rect_gauge.height);
		}
		else {
			this.rect_gauge = new Rect(this.rect_gauge.xMin, this.rect_gauge.yMin, this.limit, this.rect_gauge.height);
		}
	}
	
	// ゲージ減少
	public virtual void  DecGauge()  {
		if(this.rect_gauge.width-this.UPDOWN > this.limit) {
			this.rect_gauge = new Rect(this.rect_gauge.xMin, this.rect_gauge.yMin, this.rect_gauge.width-this.UPDOWN, this.rect_gauge.height);
		}
		else {
			this.rect_gauge = new Rect(this.rect_gauge.xMin, this.rect_gauge.yMin, this.limit, this.rect_gauge.height);
		}
	}


}
