/*
 * Computes GUI sizes scaled from a 640x960 reference layout. GetRect scales by width or by height
 * according to the static ratio_type. The constructor switches ratio_type to HEIGHT whenever a
 * Size wider than 0.6666 (w/h) is created, and nothing here switches it back.
 */
using UnityEngine;

// 画面の比率を求めるスクリプト

[System.Serializable]
public class Size {

	public float w;	// 横幅
	public float h;	// 高さ
	public float wh;
	public float hh;

	// 比率の設定
	public static RATIO_TYPE ratio_type= RATIO_TYPE.WIDTH;

	// デフォルトとして使用する値
	public static int SAMPLE_WIDTH= 640;	// 640x960で開発している為
	public static int SAMPLE_HEIGHT= 960;
	public static float SAMPLE_RATIO= 0.6666f;	// 640x960で開発している為


	// constructor
	public Size (float w, float h) {
		this.w= w;
		this.h= h;

		// 半分
		this.wh= w/2;
		this.hh= h/2;

		// 比率（横分割on/off）
		float ratio= w/h;
		// Any instance with w/h above 0.6666 sets the shared ratio_type for all later GetRect
		// calls. For example, 720x1280 gives 0.5625 and leaves it unchanged.
		if(ratio > SAMPLE_RATIO) {
			ratio_type= RATIO_TYPE.HEIGHT;
		}
	}


	public static Size GetRect(float rw, float rh)  {
		Size size;
		if(ratio_type == RATIO_TYPE.WIDTH) {
			size= GetRectByWidth(rw, rh);
		}
		else {
			size= GetRectByHeight(rw, rh);
		}

		return size;
	}

	public static Size GetRectByWidth(float rw, float rh)  {


		// サンプルを元にしたサイズ比率
		float sample_ratio = rw / SAMPLE_WIDTH;
		
		
		// 横：縦の比率
		float two_rate= rh / rw;
		
		
		// gui画面の幅、高さを補正値を元に計算（物理サイズに対しての比率も計算）
		float gui_w;
		// In portrait Screen.width is used, otherwise Screen.height. For example, rw 320 on a
		// portrait screen 1080 wide gives 540, and rh 480 then gives a height of 810.
		if(Screen.orientation == ScreenOrientation.Portrait) {
			gui_w= Screen.width * sample_ratio;
		}
		else {
			gui_w= Screen.height * sample_ratio;
		}
		
		float gui_h= gui_w * two_rate;

		Size size= new Size(gui_w, gui_h);

		return size;
	}

	public static Size GetRectByHeight(float rw, float rh)  {


		// サンプルを元にしたサイズ比率
		float sample_ratio = rh / SAMPLE_HEIGHT;

		
		// 横：縦の比率
		float two_rate= rw / rh;

		
		// gui画面の幅、高さを補正値を元に計算（物理サイズに対しての比率も計算）
		float gui_h;
		// This mirrors GetRectByWidth: the height is scaled from the 960 reference, and the width
		// follows from rw/rh.
		if(Screen.orientation == ScreenOrientation.Portrait) {
			gui_h= Screen.height * sample_ratio;
		}
		else {
			gui_h= Screen.width * sample_ratio;
		}

		float gui_w= gui_h * two_rate;

		Size size= new Size(gui_w, gui_h);
		
		return size;
	}


	// これはここに定義
	public virtual void  Main()  {}

}
