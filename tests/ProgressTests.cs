/*
 * These tests drive the game through the Play harness with scripted steps ("wait", "click",
 * "press") and then check character experience and levels, saved PlayerPrefs, the sonic skill, the
 * final boss and which sounds play. Each test seeds PlayerPrefs after building Play but before its
 * first Do call, and the later assertions show the game has picked those values up. Enemies are
 * placed with Spawn, and results are read back from play.Levels, play.Score, the screen dump and
 * GameManager's static fields.
 */
using UnityEngine;
using Xunit;

public class ProgressTests
{
	[Fact]
	public void ExpReachingTheThresholdRaisesTheLevelShowsItSavesItAndPlaysTheSound()
	{
		Play play = new Play();
		// These seeds put the cube one kill short of level 2, and the lancer value serves the same
		// purpose for the second spawn below.
		PlayerPrefs.SetInt("CubeExp", 2);
		PlayerPrefs.SetInt("CubeLancerExp", 4);
		play.Do("wait 1", "click Title", "wait 1");
		play.Spawn(play.Ground.EnemyPrefav, 5.4f, 0f);
		string screen = play.Do("wait 2");
		Assert.Equal(2, GameManager.CubeLv);
		Assert.Equal(2, PlayerPrefs.GetInt("CubeLv", 1));
		// play.Levels builds up one line per level-up, so the second check expects the lancer's
		// line added after the cube's.
		Assert.Equal("LV UP! a%2\n", play.Levels);
		Assert.Contains("LvUp", screen);
		GameObject lancer = play.Spawn(play.Ground.LancerPrefav, 30f, 0f);
		// The enemy is placed 3 units to the right of the new lancer so that the two meet.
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
		// Lancer and archer start from the same level and experience, yet only the archer levels
		// up, and the ninja reaches level 4 with one point less, so each character is checked
		// against its own threshold.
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
		// At the level 99 cap a kill still scores, but the stored experience stays exactly where
		// it was seeded.
		Assert.StartsWith("DEFEAT GREEN-GUY+", play.Score);
		Assert.Equal(100000, PlayerPrefs.GetInt("CubeExp", 0));
	}

	[Fact]
	public void SonicStopsTimeZoomsFansOutEdgesAndUsesTheStock()
	{
		Play play = Play.Running(10);
		Assert.Equal("1/1  z", play.Scene.Manager.SonicText.text);
		string screen = play.Do("click SonicBtn");
		// The skill fans out 63 edge clones and freezes time while it runs.
		Assert.Equal(63, Play.All("SonicEdge(Clone)").Count);
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("SonicText: 0/1  z", screen);
		Assert.Contains("SonicBtn(disabled)", screen);
		Assert.Contains("Waza", screen);
		play.Do("wait 1");
		Assert.Equal(10f, play.Scene.Camera.orthographicSize);
		// timeScale is still 0 after 28 waits in total and back to 1 after 29, which pins the
		// length of the time stop.
		play.Do("wait 27");
		Assert.Equal(0f, Time.timeScale);
		play.Do("wait 1");
		Assert.Equal(1f, Time.timeScale);
		play.Do("wait 1");
		Assert.Equal(16f, play.Scene.Camera.orthographicSize);
		play.Spawn(play.Ground.EnemyBossPrefav, 5.4f, 0f);
		screen = play.Do("wait 2");
		Assert.Contains("BossOut", screen);
		// Defeating a boss refills the stock to 1/1 and enables the button again.
		Assert.Contains("SonicText: 1/1  z", screen);
		Assert.Contains(" SonicBtn ", screen);
	}

	[Fact]
	public void TheFinalBossComesOncePast1400AndItsDefeatBringsThePrincessAndACostume()
	{
		Play play = Play.Running(40);
		play.Teleport(1380f, 60f);
		play.Do("wait 10");
		// The final boss is the only enemy at scale 8. It does not appear at 1380, but exactly one
		// appears past 1400.
		Assert.Empty(Play.All("Enemy(Clone)").FindAll(e => e.transform.localScale.x == 8f));
		play.Teleport(1450f, 60f);
		play.Do("wait 60");
		Assert.Single(Play.All("Enemy(Clone)").FindAll(e => e.transform.localScale.x == 8f));
		Assert.Equal(1, GameManager.DefeatLastBoss);

		play = Play.Running(40);
		play.Spawn(play.Ground.EnemyBossHighPrefav, 4.6f, 0f);
		play.Do("wait 2");
		Assert.Equal("BEAT FINAL BOSS! CONGRATS! +10EXP  0m\n", play.Score);
		// After 200 waits no princess exists yet and the victory text remains; she only appears
		// after 60 more, once the score has dropped back to plain distance.
		play.Do("wait 200");
		Assert.Empty(Play.All("Princess(Clone)"));
		Assert.StartsWith("BEAT FINAL BOSS!", play.Score);
		play.Do("wait 60");
		Assert.Equal("0m\n", play.Score);
		GameObject princess = Play.All("Princess(Clone)")[0];
		Assert.Equal(play.Hero.x + 7f, princess.transform.localPosition.x, 1);
		Mesh skin = princess.GetComponentsInChildren<MeshFilter>()[0].mesh;
		// While the player holds X, the skin's UV x moves on by one eighth and the princess stays
		// within 10 units behind the hero.
		Assert.Equal(5f / 8, skin.uv[6].x);
		play.Do("press X", "wait 30", "release X");
		Assert.Equal(6f / 8, skin.uv[6].x);
		Assert.True(princess.transform.localPosition.x > play.Hero.x - 10f);
		play.Spawn(play.Ground.EnemyPrefav, 0f, 0f);
		play.Do("wait 2", "click ResetBtn");
		// A death after the victory shows the new costume on the replay screen and saves EquipH.
		Assert.Equal("NEW! LOVELY GUY  \n                                   x", play.Scene.Manager.NewText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("EquipH", 0));
	}

	[Fact]
	public void EachSoundPlaysOnceAndAHitSilencesTheJumpOfTheSameFrame()
	{
		Play play = Play.Running(1);
		Assert.Contains("sounds: Jump\n", play.Do("wait 200"));
		play.Teleport(0f, 40f);
		// The enemy is placed so that the hit lands on the same frame as a jump, and only Hit is
		// listed.
		play.Spawn(play.Ground.EnemyLowPrefav, 1.45f, 0f);
		string screen = play.Do("wait 2");
		Assert.Contains("sounds: Hit\n", screen);
	}
}
