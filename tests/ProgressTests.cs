using UnityEngine;
using Xunit;

public class ProgressTests
{
	static Play Running(int heroLevel)
	{
		Play play = new Play();
		PlayerPrefs.SetInt("CubeLv", heroLevel);
		play.Do("wait 1", "click Title", "wait 1");
		return play;
	}

	[Fact]
	public void ExpReachingTheThresholdRaisesTheLevelShowsItSavesItAndPlaysTheSound()
	{
		Play play = new Play();
		PlayerPrefs.SetInt("CubeExp", 2);
		PlayerPrefs.SetInt("CubeLancerExp", 4);
		play.Do("wait 1", "click Title", "wait 1");
		play.Spawn(play.Ground.EnemyPrefav, 5.4f, 0f);
		string screen = play.Do("wait 2");
		Assert.Equal(2, GameManager.CubeLv);
		Assert.Equal(2, PlayerPrefs.GetInt("CubeLv", 1));
		Assert.Equal("LV UP! a%2\n", play.Levels);
		Assert.Contains("LvUp", screen);
		GameObject lancer = play.Spawn(play.Ground.LancerPrefav, 30f, 0f);
		Object.Instantiate(play.Ground.EnemyPrefav, lancer.transform.position + new Vector3(3f, 0f, 0f), Quaternion.identity);
		play.Do("wait 2");
		Assert.Equal("LV UP! a%2\nLV UP! b%2\n", play.Levels);
		Assert.Equal(2, PlayerPrefs.GetInt("CubeLancerLv", 1));
	}

	[Fact]
	public void EachCharacterHasItsOwnThresholdAndLevel99IsTheCap()
	{
		Play play = new Play();
		PlayerPrefs.SetInt("CubeLv", 99);
		PlayerPrefs.SetInt("CubeExp", 100000);
		PlayerPrefs.SetInt("CubeLancerLv", 3);
		PlayerPrefs.SetInt("CubeLancerExp", 12);
		PlayerPrefs.SetInt("CubeArcherLv", 3);
		PlayerPrefs.SetInt("CubeArcherExp", 12);
		PlayerPrefs.SetInt("CubeNinjaLv", 3);
		PlayerPrefs.SetInt("CubeNinjaExp", 11);
		play.Do("wait 1");
		Assert.Equal(99, GameManager.CubeLv);
		Assert.Equal(3, GameManager.CubeLancerLv);
		Assert.Equal(4, GameManager.CubeArcherLv);
		Assert.Equal(4, GameManager.CubeNinjaLv);
		play.Do("click Title", "wait 1");
		play.Spawn(play.Ground.EnemyPrefav, 5.4f, 0f);
		play.Do("wait 2");
		Assert.StartsWith("DEFEAT GREEN-GUY+", play.Score);
		Assert.Equal(100000, PlayerPrefs.GetInt("CubeExp", 0));
	}

	[Fact]
	public void SonicStopsTimeZoomsFansOutEdgesAndUsesTheStock()
	{
		Play play = Running(10);
		Assert.Equal("1/1  z", play.Scene.Manager.SonicText.text);
		string screen = play.Do("click SonicBtn");
		Assert.Equal(63, Play.All("SonicEdge(Clone)").Count);
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("SonicText: 0/1  z", screen);
		Assert.Contains("SonicBtn(disabled)", screen);
		Assert.Contains("Waza", screen);
		play.Do("wait 1");
		Assert.Equal(10f, play.Scene.Camera.orthographicSize);
		play.Do("wait 27");
		Assert.Equal(0f, Time.timeScale);
		play.Do("wait 1");
		Assert.Equal(1f, Time.timeScale);
		play.Do("wait 1");
		Assert.Equal(16f, play.Scene.Camera.orthographicSize);
		play.Spawn(play.Ground.EnemyBossPrefav, 5.4f, 0f);
		screen = play.Do("wait 2");
		Assert.Contains("BossOut", screen);
		Assert.Contains("SonicText: 1/1  z", screen);
		Assert.Contains(" SonicBtn ", screen);
	}
}
