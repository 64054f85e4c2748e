/*
 * Sets up global data, textures and GUI styles once in Awake. On every frame it handles the
 * Android back key and rebuilds the GUI layout whenever the screen width changes.
 */
using UnityEngine;

[System.Serializable]
public class Manager : MonoBehaviour {

	public STATE state= STATE.NONE;
	public GameMain game_main;
	public GameObject[] side_wall= new GameObject[2];

	private float _width;



	public virtual void Awake()  {

		// Data初期化
		Data.Init();

		// Data.amazon mirrors the result of WebMediator.ChkAmazon.
		if(WebMediator.ChkAmazon()) {
			Data.amazon= true;
		}
		else {
			Data.amazon= false;
		}

	
		// texture初期化
		Textures.Init();
	
		// GUIStyle初期化
		GuiResources.Init();

		state= STATE.GAME_MAIN;
		// This width is the reference that UpdateOrientation compares against on every frame.
		_width= Screen.width;

		// 横の壁はインスペクタで消えないので、非表示
		side_wall[0].SetActive(false);
		side_wall[1].SetActive(false);

	}


	// on updat
	public virtual void Update()  {

		// 戻るキー対応
		this.BackKey();
		this.UpdateOrientation();
	}

	// 画面サイズチェック
	public virtual void UpdateOrientation()  {
		
		// チェックし、解像度が変わっていたらGuiResourceを再設定して終了
		if(_width != Screen.width) {

			_width= Screen.width;
			
			GuiResources.Init();
			
			// アロケートされているGuiUtilを初期化
			GuiResources.StartMain();
			GuiResources.SetEnergyGauge(Data.exp, Data.GetNextExp());
			
			GuiResources.StartLastQuery();
			
			GuiResources.StartEnding();

			GuiResources.StartPowerGauge(Data.power, Data.POWER_MAX);

			GuiResources.StartGodGauge(Data.god_hp, Data.GOD_HP_MAX);


			// 本、アルバムのテクスチャ、座標をリセットしておく
			if(this.game_main.book != null) {
				this.game_main.book.Close();
			}
			else if(this.game_main.album != null) {
				this.game_main.album.Close();
			}

		}
	}

	// 戻るキー(android)
	public virtual void BackKey()  {
		// On Android, Escape is the back button, and releasing it calls WebMediator.Quit.
		if(Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyUp(KeyCode.Escape)) {
				WebMediator.Quit();
			}
		}
	}


	public virtual void Main() { }


}
