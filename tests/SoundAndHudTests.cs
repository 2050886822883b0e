/*
 * Checks sound and HUD timing. A repeated kick sound restarts, but a repeated kickout sound is
 * ignored while one is still playing. A HUD message replaces the earlier one at the same height
 * and fades after about a second.
 */
using UnityEngine;
using Xunit;

public class SoundAndHudTests
{
	[Fact]
	public void SoundsRestartButKickoutNeverDoes()
	{
		Play.Scene("store");
		SoundManager.PlayKickSound();
		SoundManager.PlayKickoutSound();
		Engine.Run(0.6f);
		SoundManager.PlayKickSound();
		SoundManager.PlayKickoutSound();
		Engine.Run(0.6f);
		Assert.True(Scenes.sound.kickSound.isPlaying);
		// The kickout call made at 0.6 s was dropped, so the sound started at 0 s has ended by
		// now.
		Assert.False(Scenes.sound.kickoutSound.isPlaying);
		SoundManager.PlayKickoutSound();
		Assert.True(Scenes.sound.kickoutSound.isPlaying);
	}

	[Fact]
	public void HudShowsMessagesAtEachHeightForAMoment()
	{
		Play.Scene("arcade");
		Display.ShowSlogan("Great Save", -240f);
		Display.ShowAddCoins("+2", -150f);
		Assert.Equal(new[] { "Great Save", "+2" }, Scenes.Hud());
		Engine.Run(0.5f);
		Display.ShowSlogan("Good", -240f);
		Assert.Equal(new[] { "Good", "+2" }, Scenes.Hud());
		// "+2" was shown 1.1 s ago and is gone. "Good", shown 0.6 s ago, stays, so a message lives
		// between 0.6 and 1.1 s.
		Engine.Run(0.6f);
		Assert.Equal(new[] { "Good" }, Scenes.Hud());
		Engine.Run(0.5f);
		Assert.Empty(Scenes.Hud());
	}
}
