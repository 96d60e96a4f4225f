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
		string screen = play.Do("press X", "wait 59", "release X");
		Assert.Equal(20f, play.Hero.x, 1);
		Assert.Equal("19m\n", play.Score);
		Assert.Contains("ScoreText: 19m\n", screen);
		Assert.Equal(play.Hero.x + 3f, play.Scene.Camera.transform.localPosition.x, 3);
		Assert.Equal(CubeScript.MovePastPos, GameObject.Find("Cloud").transform.localPosition.x, 3);
		play.Do("down Left", "wait 29", "up Left");
		Assert.Equal(10f, play.Hero.x, 1);
	}

	[Fact]
	public void PlatformsLeftBehindJumpAheadAndChangeTextureWithDistance()
	{
		Play play = new Play();
		play.Do("wait 1", "click Title", "wait 1");
		Transform first = play.Ground.transform;
		play.Teleport(61f, 60f);
		play.Do("wait 1");
		Assert.InRange(first.localPosition.x, 126f, 140f);
		Assert.InRange(first.localPosition.y, -10f, -5f);
		Assert.InRange(first.localScale.x, 14f, 34f);
		string[] textures = { "GroundB", "GroundC", "GroundD" };
		for (int i = 0; i < 3; i++) {
			play.Teleport(400f * (i + 1), 60f);
			play.Do("wait 10");
			foreach (GameObject ground in Play.All("Ground")) {
				Assert.Equal(textures[i], ground.GetComponent<Renderer>().material.mainTexture.name);
				Assert.True(ground.transform.localPosition.x > play.Hero.x - 48f);
			}
		}
	}
}
