using UnityEngine;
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
}
