using UnityEngine;
using Xunit;

// Data's rules: experience, level, power, god, coins, retry, tweet.
public class DataTests
{
	[Fact]
	public void UpdateExpRaisesTheLevelWhenTheExperienceReachesLevelExpAndSavesIt()
	{
		new Game().Rules();
		Assert.False(Data.UpdateExp(Data.LEVEL_EXP[1] - 1));
		Assert.Equal(0, Data.level);
		Data.UpdateExp(3);
		Assert.Equal(1, Data.level);
		Assert.Equal(2, Data.exp);
		Assert.Equal(1, PlayerPrefs.GetInt(".NORVEZO_LEVEL"));
		Assert.Equal(2, PlayerPrefs.GetInt(".NORVEZO_EXP"));
	}
}
