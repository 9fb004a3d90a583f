/*
 * Walks the tutorial: each command must leave its arrow hidden for 125 frames, then show it and
 * advance the clip, ending with a delayed completion screen and a skip to the main menu.
 */
using Xunit;

public class TutorialTests : Session
{
	[Fact]
	public void T1_EachStepShowsItsArrowAndClipAfterItsDelay()
	{
		Start();
		Do("send MainMenuHandler TutorialFunction", "move Stick 200 0 0", "send PlayerAnimationHandler FlyFunction", "frames 10");
		Assert.Equal("step6", Value("TutorialHandler", "clip"));
		Start();
		Do("send MainMenuHandler TutorialFunction", "frames 1");
		// Entries are (command, arrow, step); the second stick move shows arrow 7 with clip step8,
		// and Up expects arrow 0 and step0.
		foreach (var (command, arrow, step) in new[] { ("move Stick 200 0 0", 1, 1), ("send PlayerAnimationHandler Punch", 2, 2),
			("send PlayerAnimationHandler Kick", 3, 3), ("send TutorialHandler jumping", 4, 4), ("send TutorialHandler sprinting", 5, 5),
			("send PlayerAnimationHandler FlyFunction", 6, 6), ("move Stick 200 0 0", 7, 8), ("send PlayerAnimationHandler Up", 0, 0),
			("send PlayerAnimationHandler FlyFunction", 8, 9) })
		{
			Do("move Stick 0 0 0", command);
			Assert.False(On("Arrow" + arrow));
			Do("frames 125");
			Assert.True(On("Arrow" + arrow));
			Assert.Equal("step" + step, Value("TutorialHandler", "clip"));
		}
		Assert.Equal("Fire", Value("Message", "text"));
		// Completion must stay hidden after 200 frames and appear by 250.
		Do("send PlayerAnimationHandler Fire", "frames 200");
		Assert.False(On("TutorialCompleted"));
		Do("frames 50");
		Assert.True(On("TutorialCompleted"));
		Assert.Contains("Loaded scene MAINMENU", Do("send TutorialHandler Skip"));
	}
}
