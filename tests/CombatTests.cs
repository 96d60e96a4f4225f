using UnityEngine;
using Xunit;

public class CombatTests
{
	static GameObject At(GameObject prefab, Vector3 position)
	{
		return Object.Instantiate(prefab, position, Quaternion.identity);
	}

	[Fact]
	public void BladeHitsShowHealthAndASpinningKillGivesSavedExp()
	{
		Play play = Play.Running(1);
		GameObject banana = play.Ground.EnemyLowPrefav;
		play.Spawn(banana, 5.4f, 0f);
		string screen = play.Do("wait 1");
		Assert.Equal("BANANA-HEAD HP:3  0m\n", play.Score);
		Assert.Contains("sounds: Hit\n", screen);
		play.Do("press M");
		At(banana, GameObject.Find("CubladeA").transform.position);
		screen = play.Do("wait 1");
		Assert.Equal("DEFEAT BANANA-HEAD! a+2EXP  0m\n", play.Score);
		Assert.Contains("Beat", screen);
		Assert.Equal(2, GameManager.CubeExp);
		Assert.Equal(2, PlayerPrefs.GetInt("CubeExp", 0));
	}

	[Fact]
	public void PlatformsSpawnAnOpeningEnemyOnFarPlatformsAndABossWaveAt200()
	{
		Play play = Play.Running(2);
		Assert.Equal(3, Play.All("Enemy(Clone)").Count);
		play.Teleport(220f, 60f);
		play.Do("wait 60");
		int bosses = 0, small = 0;
		foreach (GameObject enemy in Play.All("Enemy(Clone)")) {
			if (enemy.transform.localScale.x == 4f && enemy.GetComponent<EnemyScript>().PointA == 0f) {
				bosses++;
			} else if (enemy.transform.localPosition.x > 200f) {
				small++;
			}
		}
		Assert.True(bosses > 0);
		Assert.True(small > bosses);
	}

	[Fact]
	public void FireThrowersThrowFireThatKillsTheHeroOrAnAlly()
	{
		Play play = Play.Running(2);
		play.Spawn(play.Ground.LancerPrefav, 20f, 0f);
		GameObject fire = play.Ground.EnemyBossMidPrefav.GetComponent<FireThrowScript>().FireCubePrefav;
		play.Spawn(fire, 20f, 0f);
		string screen = play.Do("wait 1");
		Assert.Empty(Play.All("Lancer(Clone)"));
		Assert.Contains("FriendOut", screen);
		play.Spawn(play.Ground.EnemyBossMidPrefav, 7f, -7f);
		screen = play.Do("wait 2");
		Assert.Contains("Fire", screen);
		Assert.True(CubeScript.DeadActive);
		Assert.Equal(-100f, play.Hero.y);
	}

	[Fact]
	public void AlliesComeFromLevel2FollowAndTheirWeaponsKillsGiveTheirExp()
	{
		Play play = Play.Running(2);
		GameObject archer = At(play.Ground.ArcherPrefav, new Vector3(27f, 4f, 0f));
		GameObject lancer = play.Spawn(play.Ground.LancerPrefav, 30f, 0f);
		play.Do("wait 30");
		Assert.True(lancer.transform.localPosition.x < 25f);
		At(play.Ground.EnemyPrefav, lancer.transform.position + new Vector3(3f, 0f, 0f));
		play.Do("wait 1");
		Assert.StartsWith("DEFEAT GREEN-GUY! b+1EXP", play.Score);
		Assert.Equal(1, PlayerPrefs.GetInt("CubeLancerExp", 0));
		GameObject ninja = play.Spawn(play.Ground.NinjaPrefav, -30f, 0f);
		play.Do("wait 1");
		At(play.Ground.EnemyPrefav, ninja.transform.position + new Vector3(3f, 0f, 0f));
		play.Do("wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("CubeNinjaExp", 0));
		bool shot = false;
		for (int frame = 0; frame < 400 && !shot; frame++) {
			play.Do("wait 1");
			shot = Play.All("Arrow(Clone)").Count > 0;
		}
		Assert.True(shot);
		At(play.Ground.EnemyPrefav, Play.All("Arrow(Clone)")[0].transform.position + new Vector3(1.6f, 1.6f, 0f));
		play.Do("wait 3");
		Assert.Equal(1, PlayerPrefs.GetInt("CubeArcherExp", 0));
		At(play.Ground.EnemyPrefav, archer.transform.position);
		Assert.Contains("FriendOut", play.Do("wait 2"));
		Assert.Empty(Play.All("Archer(Clone)"));
		int lancers = Play.All("Lancer(Clone)").Count;
		play.Teleport(100f, 60f);
		play.Do("wait 30");
		Assert.True(Play.All("Lancer(Clone)").Count > lancers);
	}
}
