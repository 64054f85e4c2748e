using UnityEngine;
using Xunit;

// Jobs 20, 22, 23 and 24: the back key, the native video callbacks, the bridge to the activity, the hiding walk.
public class AndroidTests
{
	[Fact]
	public void BackKeyQuitsThroughTheActivity()
	{
		var g = new Game().Start("--help", "--android");
		// Frame clears the released key after one frame, so the key must be set just before the
		// frame that reads it.
		UnityStandIn.Player.KeyUp(KeyCode.Escape);
		g.Frames(1);
		// The bridge's quit call prints itself and also sets Player.quit, so one call satisfies
		// both asserts.
		Assert.Contains("Android: quit()", g.output.ToString());
		Assert.True(UnityStandIn.Player.Quit);
	}

	[Fact]
	public void NativeVideoCallbacksReachTheGameThroughFromNative()
	{
		var g = ScreenTests.LastFood("--help", "--android");
		// The bridge answers loadVideo at once with videoAdLoaded on FromNative, so the reward
		// icon is already on.
		Assert.Contains("Android: loadVideo()", g.output.ToString());
		Assert.True(g.main.reward_icon_enabled);
		g.Tap(GuiResources.reward_icon);
		g.Tap(GuiResources.reward_yes);
		Assert.Contains("Android: showVideo()", g.output.ToString());
		Assert.Contains("videoAdPlayed <Call From Native.>", g.output.ToString());
		// A charge time of 1 is the value Game.Ready saves for a food that has charged and comes
		// at once.
		Assert.Equal("1", g.Pref(".FOOD_CHARGE_TIME_0"));

		var native = GameObject.Find("FromNative");
		native.SendMessage("videoAdLoaded", "");
		Assert.True(g.main.reward_icon_enabled);
		native.SendMessage("videoAdFailedToPlay", "");
		Assert.False(g.main.reward_icon_enabled);
		g.am.check_reward = true;
		native.SendMessage("videoAdFailedToLoad", "");
		Assert.False(g.am.check_reward);
	}

	[Fact]
	public void OnAndroidTheBookTheAmazonCheckAndTheTweetCallTheActivity()
	{
		var g = new Game().Start("--help", "--android");
		g.Tap(GuiResources.icon_status);
		g.Tap(GuiResources.book_b_back);
		g.Tap(GuiResources.tweet);
		g.Wait(1);
		string calls = g.output.ToString();
		Assert.Contains("Android: chkAmazon()", calls);
		Assert.Contains("Android: preloadNendWebView()", calls);
		Assert.Contains("Android: removeNendWebView()", calls);
		Assert.Contains("Android: doTweet(\"" + Data.GetTweetStr() + "\", \"" + g.data + "/screenshot.png\")", calls);
		// The bridge's generic Call returns the default, false, so the chkAmazon check finds no
		// such device.
		Assert.False(Data.amazon);
	}

	[Fact]
	public void ElsewhereTheBridgeTakesTheOtherPlatformsBranches()
	{
		var g = new Game().Start("--help");
		g.Tap(GuiResources.icon_status);
		g.Tap(GuiResources.book_b_back);
		g.Tap(GuiResources.tweet);
		g.Wait(1);
		Assert.DoesNotContain("Android:", g.output.ToString());
		Assert.Contains("WebMediator: not Android.", g.output.ToString());
	}

	[Fact]
	public void HidingWalkAppearsAtTheRightTargetWalksBetweenBothThenRunsAsUsual()
	{
		var g = new Game().Start("--help");
		var o = new GameObject("mukade");
		o.AddComponent<Renderer>();
		o.AddComponent<Collider>();
		o.transform.parent = g.am.transform;
		var mukade = o.AddComponent<NorvezoMukade>();
		mukade.am = g.am;
		mukade.target_hide_r = new GameObject("target_hide_r").transform;
		mukade.target_hide_r.position = new Vector3(3, -1, 0);
		mukade.target_hide_l = new GameObject("target_hide_l").transform;
		mukade.target_hide_l.position = new Vector3(-3, -1, 0);
		g.Frames(1);
		Assert.False(mukade.renderer.enabled);

		mukade.StartCoroutine(mukade.Hide());
		g.Until(() => mukade.hide);
		Assert.True(mukade.renderer.enabled);
		Assert.Equal(0, o.layer);
		Assert.Equal(3, mukade.transform.position.x);
		Assert.Equal(mukade.target_hide_l.position, mukade.target);
		bool right = false, left = false;
		// x is compared exactly, so the walk must land on each target; the 200-second limit is
		// 6000 frames.
		g.Until(() =>
		{
			// The right side counts only once hide_count is above zero, so the start at x = 3
			// isn't taken for a return.
			right |= mukade.transform.position.x == 3 && mukade.hide_count > 0;
			left |= mukade.transform.position.x == -3;
			return !mukade.hide;
		}, 200);
		Assert.True(right && left);
		Assert.Equal(1000, mukade.hide_count);
		Assert.True(mukade.running);
		g.Until(() => mukade.state == Norvezo.STATE.MOVE);
	}
}
