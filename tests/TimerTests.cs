/*
 * Runs a lone Timer component in its own registered scene and advances the host clock directly to
 * check elapsed time and toggle counts.
 */
using UnityEngine;
using Xunit;

public class TimerTests
{
	static Timer Open()
	{
		Time.timeScale = 1f;
		Host.scenes["Timer"] = () => new GameObject("Timer").AddComponent<Timer>();
		Host.Load("Timer");
		return GameObject.Find("Timer").GetComponent<Timer>();
	}

	[Fact]
	public void ElapsedTimeLeavesOutThePause()
	{
		var timer = Open();
		timer.StartTimer();
		Host.Run(2.5f);
		timer.pause();
		Host.Run(3f);
		timer.resume();
		Host.Run(1f);
		// 2.5 s before the pause plus 1 s after it give 3.5 s; the whole-second value drops the
		// fraction, giving 3.
		Assert.Equal(3.5f, timer.GetElapsedSeconds(), 2);
		Assert.Equal(3, timer.GetElapsedTime());
	}

	[Fact]
	public void ToggleCountsTheSpansThatPassed()
	{
		var timer = Open();
		timer.StartTimer();
		timer.SetTimeDuration(1f);
		for (int frame = 0; frame < 175; frame++)
		{
			Host.Frame();
			timer.Toggle();
		}
		// Across 175 frames with a 1 s duration, Toggle counts three whole spans.
		Assert.Equal(3, timer.GetToggleCount());
	}
}
