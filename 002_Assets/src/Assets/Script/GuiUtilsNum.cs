/*
 * Draws an integer as a row of digit textures, optionally followed by a slash and the maximum
 * value. SetNumber sets the target. Each Draw call moves the shown value one unit toward that
 * target, which animates the counting. The white flags choose which Textures array supplies the
 * digit images.
 */
using UnityEngine;

// 桁数と、number texutreで数値表示する際に利用するクラス

[System.Serializable]
public class GuiUtilsNum {

	public int MAX;
	public int DIGIT_COUNT;
	public Rect[] rect;
	public int current;
	public int next_number;
	public bool max_enable;
	public Rect slash_rect;
	public Rect[] max_rect;
	public bool white= false;
	public bool white_line= false;


	// constructor (マックス無し)
	public GuiUtilsNum(int digit, float left, float top, float width, float height, float max)  {
		this.MAX= (int)max;
		this.DIGIT_COUNT= digit;
		this.rect= new Rect[this.DIGIT_COUNT];
		
		for(int i=0; i < this.DIGIT_COUNT; i++) {
			// Digit rects sit side by side, one width apart. rect[0] is leftmost and shows the
			// highest digit, because Draw passes DIGIT_COUNT-i as the position.
			this.rect[i]= new Rect(left + (i * width), top, width, height);
		}
		
		this.max_enable = false;
	}

	// constructor (マックスあり)
	public GuiUtilsNum(int digit, float left, float top, float width, float height, float max, float slash_width)  {
		this.MAX= (int)max;
		this.DIGIT_COUNT= digit;
		this.rect= new Rect[this.DIGIT_COUNT];
		
		for(int i=0; i < this.DIGIT_COUNT; i++) {
			this.rect[i] = new Rect(left + (i * width), top, width, height);
		}
		
		// スラッシュ('/')部分のための矩形を設定
		this.slash_rect= new Rect(left + (width * digit), top, slash_width, height);
		float temp_left= this.slash_rect.xMin + this.slash_rect.width;
		
		// 最大値表示のための矩形を設定
		this.max_rect= new Rect[this.DIGIT_COUNT];
		for(int i=0; i < this.DIGIT_COUNT; i++) {
			this.max_rect[i]= new Rect(temp_left + (i * width), top, width, height);
		}
		
		this.max_enable = true;
	}


	public virtual void  WhiteEnable()  {
		this.white= true;
	}
	public virtual void  WhiteLineEnable()  {
		this.white_line= true;
	}


	// 数値のセット
	public virtual void  SetNumber(int next, bool fix)  {
		this.next_number= next;

		// カウントの再設定
		if(this.current > 0) this.current--;
		if(fix)this.current= next;
	}



	// 数値の描画
	public virtual void  Draw(bool calc_only)  {
		if(!calc_only) {
			for(int i=0; i < DIGIT_COUNT; i++)
				this.DoDraw(this.rect[i], this.GetNumberTexture(this.current, DIGIT_COUNT-i));
			
			if(this.max_enable) {
				// 最大値を表示する場合
				this.DoDraw(this.slash_rect, Textures.slash);
				
				for(int i=0; i < DIGIT_COUNT; i++)
					this.DoDraw(this.max_rect[i], this.GetNumberTexture(this.MAX, DIGIT_COUNT-i));
			}
		}
		// 数値の調整（フェードするように処理）
		if(this.current < this.next_number) {
			this.current++;
		}
		else if(this.current > this.next_number) {
			this.current--;
		}

	}

	// 画像の描画
	public virtual void  DoDraw(Rect rect, Texture2D texture)  {
		if(texture!=null) GUI.DrawTexture(rect, texture);
	}

	// number textureを取得
	public virtual Texture2D GetNumberTexture(int number, int digit)  {
		int num= -1;
		// Only positions 1 to 4 are handled. Leading zeros, such as position 3 for 42, give null,
		// so that slot stays empty. The ones digit is always drawn, so 0 still shows as one digit.
		if(digit == 1) {
			num= number % 10;
		}
		else if(digit == 2 && number >= 10)
		{
			num= (number / 10) % 10;
		}
		else if(digit == 3 && number >= 100)
		{
			num= (number / 100) % 10;
		}
		else if(digit == 4 && number >= 1000)
		{
			num= (number / 1000) % 10;
		}

		if(num != -1) {
			// white takes precedence over white_line when both flags are set.
			if(this.white) {
				return Textures.num_w[num];
			}
			else if(this.white_line) {
				return Textures.album_num[num];
			}
			else {
				return Textures.num[num];
			}
		}
		else {
			return null;
		}
	}



}
