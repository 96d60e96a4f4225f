/*
 * These tests drive one run end to end through the Play harness: tapping the title, moving and
 * scoring distance, recycling and retexturing platforms, dying by enemy, fall or darkness, saving
 * distance totals, showing the ads, replaying, awarding costumes and the darkness's behaviour.
 * Each test starts from a fresh Play or Play.Running, seeds PlayerPrefs where it needs to, and
 * asserts on the hero's position, the score text, the transforms of scene objects, the saved keys
 * and the screen dump returned by Do.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests
{
	[Fact]
	public void TappingTheTitleStartsARunThatBouncesMovesAndCountsTheDistance()
	{
		Play play = new Play();
		play.Do("wait 1", "click Title");
		Assert.False(play.Scene.Controls["Title"].GetComponent<Image>().enabled);
		Assert.Contains("sounds: Jump\n", play.Do("wait 200"));
		Assert.True(play.Hero.y > 2f);
		// Holding X for 59 waits moves the hero to x≈20 while the score reads 19m, and the
		// assertion pins that one-metre gap.
		string screen = play.Do("press X", "wait 59", "release X");
		Assert.Equal(20f, play.Hero.x, 1);
		Assert.Equal("19m\n", play.Score);
		Assert.Contains("ScoreText: 19m\n", screen);
		// The camera trails 3 units ahead of the hero, and the cloud stays at
		// CubeScript.MovePastPos.
		Assert.Equal(play.Hero.x + 3f, play.Scene.Camera.transform.localPosition.x, 3);
		Assert.Equal(CubeScript.MovePastPos, GameObject.Find("Cloud").transform.localPosition.x, 3);
		play.Do("down Left", "wait 29", "up Left");
		// Going from 20 back to 10 in 29 waits, about half of the earlier 59, shows that moving
		// left runs at the same pace as moving right.
		Assert.Equal(10f, play.Hero.x, 1);
	}

	[Fact]
	public void PlatformsLeftBehindJumpAheadAndChangeTextureWithDistance()
	{
		Play play = Play.Running(1);
		Transform first = play.Ground.transform;
		play.Teleport(61f, 60f);
		play.Do("wait 1");
		// Once the hero passes 61, the first platform has jumped ahead to x 126–140, with its
		// height and width drawn from the ranges checked here.
		Assert.InRange(first.localPosition.x, 126f, 140f);
		Assert.InRange(first.localPosition.y, -10f, -5f);
		Assert.InRange(first.localScale.x, 14f, 34f);
		string[] textures = { "GroundB", "GroundC", "GroundD" };
		for (int i = 0; i < 3; i++) {
			// Every 400 units brings the next ground texture, and no platform is ever left more
			// than 48 units behind the hero.
			play.Teleport(400f * (i + 1), 60f);
			play.Do("wait 10");
			foreach (GameObject ground in Play.All("Ground")) {
				Assert.Equal(textures[i], ground.GetComponent<Renderer>().material.mainTexture.name);
				Assert.True(ground.transform.localPosition.x > play.Hero.x - 48f);
			}
		}
	}

	[Fact]
	public void TouchingAnEnemyEndsTheRunSavesTheDistanceAndLaterShowsTheAds()
	{
		Play play = new Play();
		// From the seeded total of 100, a 30m run gives a total of 130 and a new best of 30.
		PlayerPrefs.SetInt("TotalDist", 100);
		play.Do("wait 1", "click Title", "wait 1");
		play.Teleport(30.5f, 40f);
		play.Do("wait 1");
		play.Spawn(play.Ground.EnemyPrefav, 0f, 0f);
		string screen = play.Do("wait 2");
		// When the hero dies it is moved to y -100.
		Assert.Equal(-100f, play.Hero.y);
		Assert.Single(Play.All("ParticleDead(Clone)"));
		Assert.Equal("30m\nNEW BEST 30m\nTOTAL 130m\n\nGAME OVER!", play.Score);
		Assert.Equal(30, PlayerPrefs.GetInt("BestDist", 0));
		Assert.Equal(130, PlayerPrefs.GetInt("TotalDist", 0));
		Assert.Contains("Dead", screen);
		Assert.Contains("TweetBtn ResetBtn ScreenLock TutoBtn\n", screen);
		Assert.DoesNotContain("banner", screen);
		// The banner and the OwnAdBtn only appear after a further 72 waits, when they replace
		// TweetBtn and ResetBtn.
		screen = play.Do("wait 72");
		Assert.Contains("ScreenLock OwnAdBtn TutoBtn\n", screen);
		Assert.Contains("banner: shown", screen);
	}

	[Fact]
	public void FallingBelowMinus99EndsTheRunWithoutANewBest()
	{
		Play play = new Play();
		// With a best of 500, the 13m run is reported as BEST rather than NEW BEST, and the total
		// counts only this run.
		PlayerPrefs.SetInt("BestDist", 500);
		play.Do("wait 1", "click Title", "wait 1");
		// Placing the hero below the platforms makes it fall past -99, which ends the run.
		play.Teleport(13.5f, -20f);
		play.Do("wait 300");
		Assert.True(CubeScript.DeadActive);
		Assert.Equal("13m\nBEST 500m\nTOTAL 13m\n\nGAME OVER!", play.Score);
	}

	[Fact]
	public void ReplayPutsTheHeroCameraAndPlatformsBackAndShowsTheTitle()
	{
		Play play = Play.Running(1);
		Transform first = play.Ground.transform;
		play.Teleport(80f, 30f);
		play.Do("wait 2");
		play.Spawn(play.Ground.EnemyPrefav, 0f, 0f);
		play.Do("wait 2");
		Assert.True(CubeScript.DeadActive);
		Assert.NotEqual(0f, first.localPosition.x);
		string screen = play.Do("click ResetBtn");
		// Reset puts the hero, the first platform, the camera and the darkness back to their
		// starting values, while the last run's score stays on the title screen.
		Assert.Equal(new Vector3(0f, 52f, 0f), play.Hero);
		Assert.Equal(new Vector3(0f, -8f, 0f), first.localPosition);
		Assert.Equal(new Vector3(24f, 20f, 10f), first.localScale);
		Assert.Equal(new Vector3(3f, 55f, -10f), play.Scene.Camera.transform.localPosition);
		Assert.Contains("buttons: Title Left Right", screen);
		Assert.Contains("ScoreText: 80m | NEW BEST 80m | TOTAL 80m\n", screen);
		Assert.Equal(0f, GameObject.Find("Darkness").transform.localPosition.x + 150f);
		play.Do("click Title", "wait 1");
		play.Teleport(25f, 3f);
		// If the hero stays still for 3000 waits, the darkness catches it close to the hero's x.
		play.Do("wait 3000");
		Assert.True(CubeScript.DeadActive);
		Assert.InRange(GameObject.Find("Darkness").transform.localPosition.x, 15f, 25f);
		screen = play.Do("click ResetBtn");
		Assert.False(CubeScript.DeadActive);
		Assert.Equal(new Vector3(0f, 52f, 0f), play.Hero);
		Assert.DoesNotContain("Dead", screen);
	}

	[Fact]
	public void TheReplayScreenAwardsEachCostumeOnceAndSavesIt()
	{
		Play play = new Play();
		PlayerPrefs.SetInt("CubeLv", 25);
		PlayerPrefs.SetInt("CubeLancerLv", 10);
		PlayerPrefs.SetInt("CubeArcherLv", 10);
		PlayerPrefs.SetInt("CubeNinjaLv", 10);
		PlayerPrefs.SetInt("TotalDist", 10001);
		PlayerPrefs.SetInt("BestDist", 2001);
		play.Do("wait 1");
		// The seeded levels and distances award costumes B through G at startup, but not H, which
		// needs the final boss.
		Assert.Equal("NEW! LIZARD SKIN  \n                              x", play.Scene.Manager.NewText.text);
		Assert.Equal(";\nx", play.Scene.Manager.PauseText.text);
		foreach (string key in new[] { "EquipB", "EquipC", "EquipD", "EquipE", "EquipF", "EquipG" }) {
			Assert.Equal(1, PlayerPrefs.GetInt(key, 0));
		}
		Assert.Equal(0, PlayerPrefs.GetInt("EquipH", 0));
		// Pressing D during a run changes NewText to the equip prompt.
		play.Do("click Title", "wait 1", "press D", "release D", "wait 1");
		Assert.Equal("TAP TO CHOOSE EQUIP", play.Scene.Manager.NewText.text);
	}

	[Fact]
	public void TheDarknessWaitsKeepsUpCreepsChewsAndEatsWhatItTouches()
	{
		Play play = new Play();
		play.Do("wait 1");
		Transform darkness = GameObject.Find("Darkness").transform;
		// Before the run starts, the darkness waits at -150.
		Assert.Equal(-150f, darkness.localPosition.x);
		play.Do("click Title", "wait 1");
		play.Teleport(300f, 60f);
		play.Do("wait 1");
		// When the hero jumps to 300, the darkness snaps to 150 behind it, then creeps 3 units
		// further in 60 waits.
		Assert.Equal(150f, darkness.localPosition.x, 1);
		play.Do("wait 60");
		Assert.Equal(153f, darkness.localPosition.x, 1);
		Assert.Equal(0.1f, GameObject.Find("DarkEye").transform.localScale.y);
		play.Do("wait 15");
		Assert.Equal(30, GameObject.Find("BiteParticle").GetComponent<ParticleSystem>().particleCount);
		// A lancer spawned inside the darkness is gone two waits later.
		play.Spawn(play.Ground.LancerPrefav, -150f, -40f);
		play.Do("wait 2");
		Assert.Empty(Play.All("Lancer(Clone)"));
		// Touching the darkness kills the hero just as an enemy does.
		play.Teleport(darkness.localPosition.x, 20f);
		play.Do("wait 2");
		Assert.True(CubeScript.DeadActive);
		Assert.Equal(-100f, play.Hero.y);
	}
}
