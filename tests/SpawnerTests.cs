/*
 * Drives the ball spawner in arcade and endless scenes by stepping the engine and sampling the
 * live balls. It checks which round styles appear given saved EXP, play time and lives. It also
 * checks when the next round may start, how a ball effect is tied to its ball, and how kick force
 * grows with level. Helpers collect every distinct ball seen across many half-second steps, so a
 * style counts once it has shown up in any round.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpawnerTests
{
	/// <summary>Plays rounds for the given seconds and gathers the balls seen.</summary>
	static HashSet<Soccer> Seen(float seconds, bool earlyOnly = false)
	{
		HashSet<Soccer> seen = new HashSet<Soccer>();
		for (float t = 0f; t < seconds; t += 0.5f)
		{
			if (earlyOnly)
			{
				// Holding playing time at zero before each step keeps the game at its start, so
				// only early rounds can be drawn.
				GameManager.playingTime = 0f;
			}
			Engine.Run(0.5f);
			seen.UnionWith(Scenes.Balls());
		}
		return seen;
	}

	/// <summary>Runs in 0.1 s steps until done holds, for at most 1000 s.</summary>
	static void RunUntil(Func<bool> done)
	{
		// 10000 tries of 0.1 s cap the wait at 1000 s. On timeout it returns quietly and the
		// caller's asserts report the failure.
		for (int tries = 0; !done() && tries < 10000; tries++)
		{
			Engine.Run(0.1f);
		}
	}

	static HashSet<BallStyle> Styles(float seconds, bool earlyOnly = false)
	{
		return new HashSet<BallStyle>(Seen(seconds, earlyOnly).Select(b => b.Style));
	}

	[Fact]
	public void ArcadeSpecialRoundsNeedTenSecondsAndALevel()
	{
		Play.Scene("arcade");
		Assert.Equal(new[] { BallStyle.Normal }, Styles(200f));

		Play.Scene("arcade", ("EXP", 100));
		// Same level but play time pinned at zero: still only normal rounds, so time alone gates
		// the special ones.
		Assert.Equal(new[] { BallStyle.Normal }, Styles(200f, true));
		Assert.Contains(BallStyle.Banana, Styles(300f));
	}

	[Fact]
	public void ArcadeSendsTheExtraLifeBallOnlyUnderThreeLives()
	{
		Play.Scene("arcade");
		Assert.DoesNotContain(Seen(120f), b => b is SoccerAddLife);
		// Lives start high enough that no extra-life ball came in 120 s; at two it must turn up
		// within 240 s.
		DataManager.lives = 2;
		Assert.Contains(Seen(240f), b => b is SoccerAddLife);
	}

	[Fact]
	public void NextRoundComesOnlyAfterTheLastBallAndOnReset()
	{
		Play.Scene("arcade");
		Soccer first = Play.Ball;
		// 3.9 s on, the first ball is still current and the only live one, so no round starts
		// while a ball lives.
		Engine.Run(3.9f);
		Assert.Same(first, Play.Ball);
		Assert.Single(Scenes.Balls());
		Assert.Equal(1, SoccerManagerArcade.LiveCount);

		SoccerManagerArcade.Reset();
		Engine.Run(0.04f);
		// Unity objects compare false once destroyed, so this shows Reset removed the first ball.
		Assert.False(first);
		Assert.Single(Scenes.Balls());
		Assert.NotSame(first, Play.Ball);

		Play.Scene("arcade", ("EXP", 500));
		GameManager.playingTime = 300f;
		// Waits for the gap between rounds, when no ball is live but a round message is up, then
		// resets there.
		RunUntil(() => Scenes.Balls().Count == 0 && Scenes.Hud().Count > 0);
		SoccerManagerArcade.Reset();
		GameManager.playingTime = 0f;
		Engine.Run(2f);
		Assert.Single(Scenes.Balls());
	}

	[Fact]
	public void ShoeRoundAfterASpecialRoundPlaysAsNormal()
	{
		Play.Scene("arcade", ("EXP", 500));
		GameManager.playingTime = 300f;
		HashSet<Soccer> seen = new HashSet<Soccer>();
		BallStyle last = BallStyle.Normal;
		List<Soccer> shoeRound = null;
		for (int tries = 0; shoeRound == null && tries < 20000; tries++)
		{
			Engine.Run(0.1f);
			// HashSet.Add returns true only for new balls, so born holds the balls that appeared
			// during this step.
			List<Soccer> born = Scenes.Balls().Where(seen.Add).ToList();
			if (born.Any(b => b is SoccerShoe) && last != BallStyle.Normal)
			{
				shoeRound = born;
			}
			else if (born.Count > 0)
			{
				// Remembers the style of the round just started, so the next shoe round can be
				// matched against it.
				last = born[0].Style;
			}
		}
		Assert.NotNull(shoeRound);
		Assert.All(shoeRound, b => Assert.Equal(BallStyle.Normal, b.Style));
	}

	[Fact]
	public void ThreeBallRoundWaitsForItsLastBall()
	{
		Play.Scene("arcade", ("EXP", 1100));
		GameManager.playingTime = 300f;
		RunUntil(() => Scenes.Hud().Contains("Three Balls"));
		Assert.Contains("Three Balls", Scenes.Hud());
		Engine.Run(3.6f);
		List<Soccer> balls = Scenes.Balls();
		Assert.Equal(3, balls.Count);
		Assert.All(balls, b => Assert.Equal(BallStyle.ThreeBall, b.Style));
		// 3.4 s more: the first two balls have gone, and the third is still the current one.
		Engine.Run(4.4f - 1.0f);
		Assert.Single(Scenes.Balls());
		Assert.Same(balls[2], Play.Ball);
		Engine.Run(1.2f);
		Assert.DoesNotContain(balls[2], Scenes.Balls());
	}

	[Fact]
	public void EffectFollowsItsBallAndGoesOnReset()
	{
		Play.Scene("arcade", ("BallEffect", 1));
		Soccer ball = Play.Ball;
		GameObject effect = GameObject.FindGameObjectWithTag("Effect");
		ball.transform.position = new Vector3(1f, 2f, 3f);
		// One frame is enough for the effect to copy its ball's position.
		Engine.Run(Engine.FrameTime);
		Assert.Equal(ball.transform.position, effect.transform.position);
		SoccerManagerArcade.Reset();
		Engine.Run(Engine.FrameTime);
		Assert.False(effect);
	}

	[Fact]
	public void EndlessGrowsWithTheLevelThatItsCatchesEarn()
	{
		Play.Scene("endless", ("EXP", 99));
		Assert.Equal(0, LevelManager.CurrentLevel);
		// Level 0 force lies within 50 below 600 + 400/12 ≈ 633.3; at level 1 the top is 600 +
		// 800/12 ≈ 666.7.
		Assert.InRange(Play.Ball.KickForce, 600f + 400f / 12f - 50f, 600f + 400f / 12f);
		Soccer caught = Play.Kicked();
		Scenes.Hit(caught, "GoalHolder");
		// The catch earns 2 EXP (99 to 101), saved at once, plus 2 coins, lifting the level from 0
		// to 1.
		Assert.Equal(101, DataManager.exp);
		Assert.Equal(101, PlayerPrefs.GetInt("EXP"));
		Assert.Equal(2, DataManager.totalCoins);
		Assert.Equal(1, LevelManager.CurrentLevel);
		// The caught ball is left out because it was spawned at level 0.
		List<Soccer> normal = Seen(60f).Where(b => b != caught && b.Style == BallStyle.Normal).ToList();
		Assert.NotEmpty(normal);
		Assert.All(normal, b => Assert.InRange(b.KickForce, 600f + 800f / 12f - 50f, 600f + 800f / 12f));

		Play.Scene("endless", ("EXP", 5000));
		Assert.Equal(LevelManager.TotalLevel - 1, LevelManager.CurrentLevel);
		HashSet<Soccer> seen = Seen(60f);
		Assert.Contains(seen, b => b.Style != BallStyle.Normal);
		Assert.All(seen.Where(b => b.Style == BallStyle.Normal), b => Assert.InRange(b.KickForce, 950f, 1000f));
	}
}
