/*
 * Plays the game's scripted ending as a chain of coroutines. EndingStart saves the current level
 * and norvezo type, hides the character, resets it to stage 0, and may show a description first.
 * It then starts PlayBGM and DoEnding. DoEnding alternates showing the character with showing
 * numbered ending messages, stepping through stages 1 to 10 and then the saved level, and finally
 * fades the music and quits the application. While running is set, Update keeps the camera on the
 * character and OnGUI draws whichever overlay the ending_str and ending_desc flags select.
 */
using UnityEngine;
using System.Collections;

public class Ending : MonoBehaviour
{

	public bool running;
	public NorvezoMain norvezo;
	public NorvezoManager am;

	public bool ending_str;
	public bool ending_desc;

	public int last_level;
	public int last_norvezo_type;

	void Update()
	{
		// Copies norvezo's x and y onto the main camera each frame while running, leaving the
		// camera's z unchanged, so the view follows the character.
		if (running) {
			float x = norvezo.transform.position.x;
			Vector3 temp_v = Camera.main.transform.position;
			temp_v.x = x;
			Camera.main.transform.position = temp_v;
		
			float y = norvezo.transform.position.y;
			Vector3 temp_v2 = Camera.main.transform.position;
			temp_v2.y = y;
			Camera.main.transform.position = temp_v2;
		}
	}

	public IEnumerator EndingStart()
	{
		// Saves the level and norvezo type in play. The type is zeroed for the sequence, and
		// LevelChange restores it only on reaching the saved level.
		this.last_level = Data.level;
		last_norvezo_type = Data.norvezo_type;
		Data.norvezo_type = 0;
		running = true;
		// This local copy holds the same value as the field and is what DoEnding receives.
		int last_level = Data.level;
		norvezo.ENDING = false;

		// 最初は何も映っていない
		norvezo.renderer.material.color = new Color(0, 0, 0, 1);
		// ステージ0に飛んでAlpakaインスタンスの状態を初期状態にする
		LevelChange (0);

		// When this texture exists, the sequence waits 1 second and shows the description for 8
		// seconds before the usual 3-second pause.
		if (Textures.ending_desc_2 != null)
		{
			yield return new WaitForSeconds(1);
			// 二週目以降にディスクリプションを表示
			ending_desc = true;
			yield return new WaitForSeconds(8);
			ending_desc = false;
		}

		yield return new WaitForSeconds(3);

		// 背景を消す
		norvezo.back.renderer.material.color = new Color(0, 0, 0, 1);
		RenderSettings.ambientLight = new Color(1, 1, 1, 1);
		// 画面窓が狭くなる
		Camera.main.orthographicSize = 6;

		// BGM
		StartCoroutine(PlayBGM());
		// エンディング開始
		StartCoroutine(DoEnding(last_level));
	}

	public IEnumerator DoEnding(int last_level)
	{
		// Both values are seconds. Each of the first eleven messages shows for 3 seconds after the
		// character has shown for 5, so DoEnding runs 11 × 8 + 5 + 10 + 5 = 108 seconds before
		// quitting.
		int ENDING_STR_TIME = 3;
		int ENDING_NORVEZO_TIME = 5;

		norvezo.renderer.material.color = new Color(1, 1, 1, 1);
		ending_str = false;

		// 0が一回目のエンディングメッセージ
		yield return new WaitForSeconds(ENDING_NORVEZO_TIME);

		// The black tint hides the character while the message text is on screen, and the white
		// tint below brings it back for the next stage.
		norvezo.renderer.material.color = new Color(0, 0, 0, 1);
		Textures.StartEnding(1);
		ending_str = true;
		yield return new WaitForSeconds(ENDING_STR_TIME);
		norvezo.renderer.material.color = new Color(1, 1, 1, 1);
		ending_str = false;
		LevelChange(1);

		// 1が二回目のエンディングメッセージ
		yield return new WaitForSeconds(ENDING_NORVEZO_TIME);

		norvezo.renderer.material.color = new Color(0, 0, 0, 1);
		Textures.StartEnding(2);
		ending_str = true;
		yield return new WaitForSeconds(ENDING_STR_TIME);
		norvezo.renderer.material.color = new Color(1, 1, 1, 1);
		ending_str = false;
		LevelChange(2);

		// 2が三回目のエンディングメッセージ
		yield return new WaitForSeconds(ENDING_NORVEZO_TIME);

		norvezo.renderer.material.color = new Color(0, 0, 0, 1);
		Textures.StartEnding(3);
		ending_str = true;
		yield return new WaitForSeconds(ENDING_STR_TIME);
		norvezo.renderer.material.color = new Color(1, 1, 1, 1);
		ending_str = false;
		LevelChange(3);


		// 3が四回目のエンディングメッセージ
		yield return new WaitForSeconds(ENDING_NORVEZO_TIME);

		norvezo.renderer.material.color = new Color(0, 0, 0, 1);
		Textures.StartEnding(4);
		ending_str = true;
		yield return new WaitForSeconds(ENDING_STR_TIME);
		norvezo.renderer.material.color = new Color(1, 1, 1, 1);
		ending_str = false;
		LevelChange(4);


		// 4が五回目のエンディングメッセージ
		yield return new WaitForSeconds(ENDING_NORVEZO_TIME);

		norvezo.renderer.material.color = new Color(0, 0, 0, 1);
		Textures.StartEnding(5);
		ending_str = true;
		yield return new WaitForSeconds(ENDING_STR_TIME);
		norvezo.renderer.material.color = new Color(1, 1, 1, 1);
		ending_str = false;
		LevelChange(5);


		// 5が六回目のエンディングメッセージ
		yield return new WaitForSeconds(ENDING_NORVEZO_TIME);

		norvezo.renderer.material.color = new Color(0, 0, 0, 1);
		Textures.StartEnding(6);
		ending_str = true;
		yield return new WaitForSeconds(ENDING_STR_TIME);
		norvezo.renderer.material.color = new Color(1, 1, 1, 1);
		ending_str = false;
		LevelChange(6);

		// 6が七回目のエンディングメッセージ
		yield return new WaitForSeconds(ENDING_NORVEZO_TIME);

		norvezo.renderer.material.color = new Color(0, 0, 0, 1);
		Textures.StartEnding(7);
		ending_str = true;
		yield return new WaitForSeconds(ENDING_STR_TIME);
		norvezo.renderer.material.color = new Color(1, 1, 1, 1);
		ending_str = false;
		LevelChange(7);


		// 7が八回目のエンディングメッセージ
		yield return new WaitForSeconds(ENDING_NORVEZO_TIME);

		norvezo.renderer.material.color = new Color(0, 0, 0, 1);
		Textures.StartEnding(8);
		ending_str = true;
		yield return new WaitForSeconds(ENDING_STR_TIME);
		norvezo.renderer.material.color = new Color(1, 1, 1, 1);
		ending_str = false;
		LevelChange(8);


		// 8が九回目のエンディングメッセージ
		yield return new WaitForSeconds(ENDING_NORVEZO_TIME);

		norvezo.renderer.material.color = new Color(0, 0, 0, 1);
		Textures.StartEnding(9);
		ending_str = true;
		yield return new WaitForSeconds(ENDING_STR_TIME);
		norvezo.renderer.material.color = new Color(1, 1, 1, 1);
		ending_str = false;
		LevelChange(9);


		// 9が十回目のエンディングメッセージ
		yield return new WaitForSeconds(ENDING_NORVEZO_TIME);

		norvezo.renderer.material.color = new Color(0, 0, 0, 1);
		Textures.StartEnding(10);
		ending_str = true;
		yield return new WaitForSeconds(ENDING_STR_TIME);
		norvezo.renderer.material.color = new Color(1, 1, 1, 1);
		ending_str = false;
		LevelChange(10);


		// 10が十一回目のエンディングメッセージ
		yield return new WaitForSeconds(ENDING_NORVEZO_TIME);

		norvezo.renderer.material.color = new Color(0, 0, 0, 1);
		Textures.StartEnding(11);
		ending_str = true;
		yield return new WaitForSeconds(ENDING_STR_TIME);
		norvezo.renderer.material.color = new Color(1, 1, 1, 1);
		ending_str = false;
		// The eleventh slot returns to the saved level rather than to 11. For example, with
		// last_level 3 and saved type 2, both this call and the earlier LevelChange(3) restore
		// type 2.
		LevelChange(last_level);


		// 11が十二回目のエンディングメッセージ
		yield return new WaitForSeconds(ENDING_NORVEZO_TIME);

		norvezo.renderer.material.color = new Color(0, 0, 0, 1);
		Textures.StartEnding(12);
		ending_str = true;
		// The last message stays up for 10 seconds. StopBGM then takes nine 0.2-second steps (1.8
		// seconds), so the 5-second wait lets the fade finish before quitting.
		yield return new WaitForSeconds(10);
		StartCoroutine(StopBGM());
		yield return new WaitForSeconds(5);

		Application.Quit();
	}

	public IEnumerator PlayBGM()
	{
		// Plays only when sound is not switched off, then raises the volume from 0.5 to 1.0 in
		// steps of 0.1, one every 0.1 seconds.
		if (Data.volume_off == Data.NO)
		{
			audio.volume = 0.5f;
			audio.Play();
			yield return new WaitForSeconds(0.1f);
			audio.volume = 0.6f;
			yield return new WaitForSeconds(0.1f);
			audio.volume = 0.7f;
			yield return new WaitForSeconds(0.1f);
			audio.volume = 0.8f;
			yield return new WaitForSeconds(0.1f);
			audio.volume = 0.9f;
			yield return new WaitForSeconds(0.1f);
			audio.volume = 1.0f;
		}
	}

	public IEnumerator StopBGM()
	{
		audio.volume = 0.9f;
		yield return new WaitForSeconds(0.2f);
		audio.volume = 0.8f;
		yield return new WaitForSeconds(0.2f);
		audio.volume = 0.7f;
		yield return new WaitForSeconds(0.2f);
		audio.volume = 0.6f;
		yield return new WaitForSeconds(0.2f);
		audio.volume = 0.5f;
		yield return new WaitForSeconds(0.2f);
		audio.volume = 0.4f;
		yield return new WaitForSeconds(0.2f);
		audio.volume = 0.3f;
		yield return new WaitForSeconds(0.2f);
		audio.volume = 0.2f;
		yield return new WaitForSeconds(0.2f);
		audio.volume = 0.1f;
		yield return new WaitForSeconds(0.2f);

		// Volume is put back to full after stopping, so the audio source is not left at 0.1.
		audio.Stop();
		audio.volume = 1.0f;
	}

	// ステージ変更
	public void LevelChange(int level)
	{
		// levelを変え、ウィンドウサイズを合わせる
		Data.level = level;
		norvezo.level = level;
		// The saved type comes back only on the saved level and only if it was not 0; on every
		// other level the type stays 0.
		if (level == last_level && last_norvezo_type != 0)
			Data.norvezo_type = last_norvezo_type;
		Textures.StartNorvezo(level);
		// Alpakaをスポーン地点に
		StartCoroutine(norvezo.ChangeTarget(true));
	}

	void OnGUI()
	{
		if (running)
		{
			// The flags toggled by the coroutines decide which overlay is drawn on each GUI pass.
			if (ending_str) GuiResources.ending_str.Draw(Textures.ending_str);
			if (ending_desc) GuiResources.ending_desc.Draw(Textures.ending_desc_2);
		}
	}

}
