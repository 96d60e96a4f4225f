using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void FirstLaunchShowsTheTutorialAndHidesTheRunButtons()
	{
		Play play = new Play();
		string screen = play.Do("wait 1");
		Assert.Contains("buttons: Title Left Right ScreenLock TutoBtn\n", screen);
	}

	[Fact]
	public void LaunchWithSavesShowsDistancesLevelsAndTheSpinButton()
	{
		Play play = new Play();
		PlayerPrefs.SetInt("CubeLv", 5);
		PlayerPrefs.SetInt("CubeArcherLv", 3);
		PlayerPrefs.SetInt("BestDist", 120);
		PlayerPrefs.SetInt("TotalDist", 900);
		string screen = play.Do("wait 1");
		Assert.Equal("0m\nBEST 120m\nTOTAL 900m", play.Score);
		Assert.Equal("\n\n\n\na%5\nc%3", play.Levels);
		Assert.Equal("TAP TO CHOOSE EQUIP", play.Scene.Manager.NewText.text);
		Assert.Contains("buttons: Title Left Right SpinBtn PauseBtn TweetBtn ResetBtn(disabled) ScreenLock\n", screen);
	}

	[Fact]
	public void TheTitleBlinksAndTheSplashPanelGoesAfter120Frames()
	{
		Play play = new Play();
		play.Do("wait 1");
		Material title = play.Scene.Controls["Title"].GetComponent<Image>().material;
		float low = 1f;
		for (int frame = 2; frame <= 120; frame++) {
			play.Do("wait 1");
			low = System.Math.Min(low, title.color.a);
		}
		Assert.NotNull(GameObject.Find("Splash"));
		Assert.InRange(low, 0.06f, 0.1f);
		Assert.True(title.color.a > 0.8f);
		play.Do("wait 1");
		Assert.Null(GameObject.Find("Splash"));
	}

	[Fact]
	public void CommandsThatCannotRunAreSaidAndChangeNothing()
	{
		Play play = new Play();
		PlayerPrefs.SetInt("CubeLv", 2);
		play.Do("wait 1");
		Material title = play.Scene.Controls["Title"].GetComponent<Image>().material;
		float alpha = title.color.a;
		Assert.Equal("unknown command: jump\n", play.Do("jump"));
		Assert.Equal("unknown command: press Q\n", play.Do("press Q"));
		Assert.Equal("no button Start\n", play.Do("click Start"));
		Assert.Equal("Delete is hidden\n", play.Do("click Delete"));
		Assert.Equal("ResetBtn is disabled\n", play.Do("click ResetBtn"));
		Assert.Equal("PauseBtn takes no down\n", play.Do("down PauseBtn"));
		Assert.Equal(alpha, title.color.a);
		Assert.False(CubeScript.GravityActive);
	}
}
