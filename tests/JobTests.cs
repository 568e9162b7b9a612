/*
 * Runs each Example scenario under xUnit and compares the returned tuples with fixed expected
 * values. The scenarios share static engine state such as the scene list, loadedLevel, the
 * advertisement flags and console output, so results can depend on what ran earlier in the same
 * process.
 */
using System;
using Xunit;
using static Example;

public class JobTests {
	[Fact]
	public void AdShowsOnceReady() => Assert.Equal((false, true), (Ad("ShowAd"), Ad("Start")));

	[Fact]
	public void LevelMovesOn() => Assert.Equal((0, 1), Level());

	[Fact]
	public void SprayRunsInWater() => Assert.Equal(((true, false), (false, false)), (Spray("Water"), Spray("Dirt")));

	[Fact]
	public void RutsStop() {
		var (c, dust, pitch) = Ruts(5);
		Assert.Equal(new[] { -0.02, 0.008, 0.008 }, Array.ConvertAll(c[0], v => Math.Round(v.y, 5)));
		Assert.Equal((-0.1578, 0.123, 100, 320f), (Math.Round(c[^1][0].y, 4), Math.Round(c[^1][1].y, 3), dust, pitch));
		var (back, backDust, _) = Ruts(-5);
		Assert.Equal((0, -0.02), (backDust, Math.Round(back[0][0].y, 5)));
	}

	[Fact]
	public void SplashLasts() {
		var log = new System.IO.StringWriter();
		Console.SetOut(log);
		var copy = Splash(true, "splash");
		Assert.Equal(("(0.3, 0, 0.3)", false, true), (copy.transform.position + "", (bool)copy, (bool)Splash(false)));
		Assert.Equal("splash at (0.3, 0, 0.3) volume 0.3", log.ToString().Trim());
	}
}
