/*
 * Shows a paged help overlay. Open stores the GameMain and shows page 0. Update plays a sound when
 * the mouse is pressed over the next button and advances the page when it is released there;
 * reaching HELP_PAGE_MAX closes the overlay. Close saves HELP_ENABLED under ".HELP" in
 * PlayerPrefs, resumes the game and destroys this object.
 */
using UnityEngine;

public class GameHelp : MonoBehaviour
{

	public bool running;
	public GameMain game_main;

	public int page;
	public static int HELP_PAGE_MAX = 7;
	public static int HELP_ENABLED = 9999; // 変更することでまたヘルプを有効に

	public void Open(GameMain gm)
	{
		game_main = gm;
		Textures.StartHelp(0);
		GuiResources.StartHelp();
		running = true;
		GuiResources.help_next.Start(GuiUtils.GUI_BRINK);
	}

	void Update()
	{
		if (running)
		{
			if (Input.GetMouseButtonUp(0))
			{
				// The y value is flipped because mouse positions count from the bottom-left while
				// GUI rects count from the top-left.
				Vector3 pos = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
				if (GuiResources.help_next.rect.Contains(pos))
				{
					page++;
					// Pages 0 to 6 are shown; the seventh release closes the help instead.
					if (page == HELP_PAGE_MAX) Close();
					else
					{
						running = false;
						Textures.StopHelp();
						Textures.StartHelp(page);
						running = true;
					}
				}
			}
			else if (Input.GetMouseButtonDown(0))
			{
				Vector3 pos = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
				if (GuiResources.help_next.rect.Contains(pos))
					game_main.m.audio.Play();
			}
		}
	}

	public void Close()
	{
		PlayerPrefs.SetInt(".HELP", HELP_ENABLED);
		PlayerPrefs.Save();
		running = false;
		Textures.StopHelp();
		game_main.Resume(false);
		Destroy(gameObject);
	}

	void OnGUI()
	{
		if (running)
		{
			GuiResources.help_desc.Draw(Textures.help);
			GuiResources.help_next.Draw(Textures.next);
		}
	}

}
