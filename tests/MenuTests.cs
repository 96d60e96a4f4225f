using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PauseStopsTimeShowsThePanelAndExpAndIsIgnoredDuringSonic()
	{
		Play play = new Play();
		PlayerPrefs.SetInt("CubeLv", 99);
		PlayerPrefs.SetInt("CubeLancerLv", 3);
		PlayerPrefs.SetInt("CubeLancerExp", 5);
		play.Do("wait 1", "click Title", "wait 1");
		string screen = play.Do("press A");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("0m\nBEST 0m\nTOTAL 0m\n\nPAUSE", play.Score);
		Assert.Equal("\n\n\n\nHERO EXP: LV MAX! a%99\nLANCER EXP:5/13 b%3", play.Levels);
		Assert.Contains("OwnAdBtn Delete HowTo Rate\n", screen);
		Assert.Contains("banner: shown", screen);
		Assert.True(play.Scene.Manager.HeroImage.activeSelf);
		Assert.False(play.Scene.Manager.EquipPanel.activeSelf);
		screen = play.Do("click PauseBtn");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("0m\n", play.Score);
		Assert.DoesNotContain("banner", screen);
		Assert.DoesNotContain("Delete", screen);
		play.Do("click SonicBtn", "click PauseBtn");
		Assert.False(play.Scene.Manager.PausePanel.activeSelf);
	}

	[Fact]
	public void EquipChoosesAnUnlockedCostumeReskinsTheHeroAndIsRestoredAtLaunch()
	{
		Play play = new Play();
		PlayerPrefs.SetInt("CubeLv", 10);
		PlayerPrefs.SetInt("EquipB", 1);
		string screen = play.Do("wait 1", "click PauseBtn");
		Assert.Contains("EqBtnA(disabled) EqBtnB EqBtnC(disabled) EqBtnD(disabled) EqBtnE(disabled) EqBtnF(disabled)\n", screen);
		Assert.Contains("SonicBtn", screen);
		screen = play.Do("click EqBtnB", "wait 1");
		Assert.Contains("ScoreText: 0m | BEST 0m | TOTAL 0m | EQUIP: LANCER WEAR\n", screen);
		Assert.DoesNotContain("SonicBtn", screen);
		Assert.Contains("EqBtnA EqBtnB(disabled)", screen);
		Mesh body = GameObject.Find("Body").GetComponent<MeshFilter>().mesh;
		Assert.Equal(1f / 8, body.uv[0].y);
		Assert.Equal(2f / 8, body.uv[2].y);
		Assert.Equal(2f / 8, GameObject.Find("HandLeft").GetComponent<MeshFilter>().mesh.uv[2].y);
		Assert.Equal(new Vector3(9f, 0.2f, 0.4f), GameObject.Find("CubladeE").transform.localScale);
		Assert.Equal(0.125f, play.Scene.Manager.HeroImage.GetComponent<UnityEngine.UI.RawImage>().uvRect.y);
		Assert.Equal(1f, PlayerPrefs.GetFloat("EquipNum", 0f));

		play = new Play(1, play.DataPath);
		screen = play.Do("wait 2");
		Assert.Equal(1f / 8, GameObject.Find("Body").GetComponent<MeshFilter>().mesh.uv[0].y);
		Assert.DoesNotContain("SonicBtn", screen);
		screen = play.Do("click PauseBtn", "click EqBtnA", "wait 1");
		Assert.Contains("EQUIP: HERO CLOTH", screen);
		Assert.Contains("SonicBtn", screen);
		Assert.Equal(new Vector3(3.6f, 0.2f, 0.4f), GameObject.Find("CubladeE").transform.localScale);
	}

	[Fact]
	public void DeleteAllCountsDownElevenTapsThenResetsEverySave()
	{
		Play play = new Play();
		PlayerPrefs.SetInt("CubeLv", 30);
		PlayerPrefs.SetInt("CubeNinjaExp", 7);
		PlayerPrefs.SetInt("BestDist", 800);
		PlayerPrefs.SetInt("EquipE", 1);
		PlayerPrefs.SetFloat("EquipNum", 4f);
		play.Do("wait 1", "click PauseBtn", "wait 1");
		for (int tap = 1; tap <= 10; tap++) {
			play.Do("click Delete");
			Assert.Equal("DELETE ALL? " + (11 - tap), play.Score);
		}
		play.Do("click PauseBtn", "click PauseBtn", "wait 1", "click Delete");
		Assert.Equal("DELETE ALL? 10", play.Score);
		for (int tap = 2; tap <= 10; tap++) {
			play.Do("click Delete");
		}
		string screen = play.Do("click Delete");
		Assert.Contains("buttons: Title Left Right ScreenLock\n", screen);
		Assert.Equal(string.Empty, play.Score);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("CubeLv", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("CubeNinjaExp", 7));
		Assert.Equal(0, PlayerPrefs.GetInt("BestDist", 800));
		Assert.Equal(0, PlayerPrefs.GetInt("EquipE", 1));
		Assert.Equal(0f, PlayerPrefs.GetFloat("EquipNum", 4f));
		play.Do("wait 1");
		Assert.Equal(0f, GameObject.Find("Body").GetComponent<MeshFilter>().mesh.uv[0].y);
		Assert.Equal(new Vector3(3.6f, 0.2f, 0.4f), GameObject.Find("CubladeE").transform.localScale);
	}

	[Fact]
	public void ScreenLockKeepsTheCurrentSideAndIsAppliedAtLaunch()
	{
		Play play = new Play();
		play.Do("wait 1");
		Screen.orientation = ScreenOrientation.LandscapeRight;
		Assert.Contains("ScreenText: ,\n", play.Do("click ScreenLock"));
		Assert.False(Screen.autorotateToLandscapeLeft);
		Assert.True(Screen.autorotateToLandscapeRight);
		Assert.Contains("ScreenText: .\n", play.Do("click ScreenLock"));
		Assert.True(Screen.autorotateToLandscapeLeft);
		play.Do("click ScreenLock");
		Assert.Equal(2, PlayerPrefs.GetInt("ScreenLockNum", 0));

		play = new Play(1, play.DataPath);
		Assert.Contains("ScreenText: ,\n", play.Do("wait 1"));
		Assert.False(Screen.autorotateToLandscapeLeft);
		Assert.True(Screen.autorotateToLandscapeRight);
	}

	[Fact]
	public void TheTutorialClosesOnAClickAndStartsTimeOnlyOnFirstLaunch()
	{
		Play play = new Play();
		play.Do("wait 1");
		Assert.DoesNotContain("TutoBtn", play.Do("click TutoBtn"));
		Assert.Equal(1f, Time.timeScale);

		play = new Play();
		PlayerPrefs.SetInt("CubeLv", 2);
		Assert.DoesNotContain("TutoBtn", play.Do("wait 1", "click PauseBtn"));
		Assert.Contains("TutoBtn", play.Do("click HowTo"));
		Assert.DoesNotContain("TutoBtn", play.Do("click TutoBtn"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void ShareTakesAScreenshotAndHandsItToTheShareSheet30FramesLater()
	{
		Play play = new Play();
		PlayerPrefs.SetInt("CubeLv", 3);
		PlayerPrefs.SetInt("BestDist", 120);
		PlayerPrefs.SetInt("TotalDist", 900);
		play.Do("wait 1", "press S");
		Assert.True(File.Exists(Path.Combine(play.DataPath, "image.png")));
		play.Do("wait 29");
		Assert.Empty(SocialConnector.shares);
		play.Do("wait 1");
		string[] share = Assert.Single(SocialConnector.shares);
		Assert.StartsWith(" HERO Lv3 BEST:120m TOTAL:900m #", share[0]);
		Assert.NotEmpty(share[1]);
		Assert.Equal(play.DataPath + "/image.png", share[2]);
	}

	[Fact]
	public void OwnAdAndRateOpenTheStorePage()
	{
		Play play = new Play();
		PlayerPrefs.SetInt("CubeLv", 2);
		play.Do("wait 1", "click PauseBtn", "click OwnAdBtn", "click Rate");
		Assert.Equal(2, Application.openedURLs.Count);
		Assert.StartsWith("https://", Application.openedURLs[0]);
		Assert.Equal(Application.openedURLs[0], Application.openedURLs[1]);
	}

	[Fact]
	public void TheBannerShowsOnPauseAndAfterGameOverAndHidesOnUnpauseAndReplay()
	{
		Play play = new Play();
		PlayerPrefs.SetInt("CubeLv", 2);
		Assert.DoesNotContain("banner", play.Do("wait 1"));
		Assert.Contains("banner: shown", play.Do("click PauseBtn"));
		Assert.DoesNotContain("banner", play.Do("click PauseBtn"));
		play.Do("click Title", "wait 1");
		play.Spawn(play.Ground.EnemyPrefav, 0f, 0f);
		Assert.DoesNotContain("banner", play.Do("wait 2"));
		Assert.Contains("banner: shown", play.Do("wait 72"));
		Assert.DoesNotContain("banner", play.Do("click ResetBtn"));
	}
}
