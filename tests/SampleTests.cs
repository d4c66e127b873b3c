/*
 * Checks the Sample scene's tweened cubes and its info label and link through the command runner.
 */
using Xunit;

public class SampleTests
{
	[Fact]
	public void MovingCubeGoesTwoAlongXAndBack()
	{
		Play.Open("Sample");
		Play.Do("wait 0.1");
		// The cube has not moved at 0.1 s, reaches x 1 at 0.6 s, is near 2 at 1 s and is back at 0
		// at 2 s.
		Assert.Equal(0f, Play.Find("MovingCube").transform.position.x);
		Play.Do("wait 0.5");
		Assert.Equal(1f, Play.Find("MovingCube").transform.position.x, 2);
		Play.Do("wait 0.4");
		Assert.InRange(Play.Find("MovingCube").transform.position.x, 1.99f, 2f);
		Play.Do("wait 1");
		Assert.Equal(0f, Play.Find("MovingCube").transform.position.x, 2);
	}

	[Fact]
	public void CubesTurnRotatespeedDegreesAFrame()
	{
		Play.Open("Sample");
		Play.Do("wait 1");
		// After one second the Y cube has turned 100 degrees and the X cube 50.
		Assert.Equal("(0.00, 100.00, 0.00)", Play.Find("TurningCubeY").transform.eulerAngles.ToString());
		Assert.Equal("(50.00, 0.00, 0.00)", Play.Find("TurningCubeX").transform.eulerAngles.ToString());
	}

	[Fact]
	public void SampleInfoLinkOpensTheSite()
	{
		Play.Open("Sample");
		Play.Do("look");
		Assert.True(Play.Logged("Label: iTween can spin"));
		// The link opens only when pressed, not when the label is read.
		Assert.False(Play.Logged("OpenURL"));
		Play.Do("press http://itween.pixelplacement.com");
		Assert.True(Play.Logged("OpenURL http://itween.pixelplacement.com"));
	}
}
