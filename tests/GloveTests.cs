/*
 * Checks the glove in the arcade scene: it follows a touch within bounds derived from
 * AutoAdjust.Xmax, tilts and shades with its position, and its collider changes how it meets
 * balls. Each test reloads the scene, then moves the glove by touch or by setting its transform
 * directly.
 */
using System;
using UnityEngine;
using Xunit;

public class GloveTests
{
	static Transform Glove { get { return Scenes.glove.transform; } }

	[Fact]
	public void GloveFollowsTheFingerWithinItsBounds()
	{
		Play.Scene("arcade");
		Assert.Equal(GameState.eTurtoring, GameManager.currentState);
		// Xmax is 4·tan(30°)·1.5, about 3.464, so the left bound checked below, −(Xmax − 0.55), is
		// about −2.914.
		Assert.Equal(4f * (float)Math.Tan(Math.PI / 6) * 1.5f, AutoAdjust.Xmax, 3);

		Engine.Touch(new Vector2(720f, 320f));
		Engine.Run(0.06f);
		Assert.Equal(1.21f, Glove.position.x, 2);
		Assert.Equal(1.3f, Glove.position.y, 2);

		// The bottom and top screen edges give the glove's lowest and highest heights, 0.3 and
		// 2.35.
		Engine.Touch(new Vector2(480f, 0f));
		Engine.Run(0.06f);
		Assert.Equal(0.3f, Glove.position.y, 3);
		Engine.Touch(new Vector2(480f, 640f));
		Engine.Run(0.06f);
		Assert.Equal(2.35f, Glove.position.y, 3);

		Scenes.glove.GetComponent<GlovesMove>().offset = new Vector3(-10f, 0f, 0f);
		Engine.Run(0.06f);
		Assert.Equal(-(AutoAdjust.Xmax - 0.55f), Glove.position.x, 3);

		// With no finger on the screen the glove stays where it was.
		Engine.Touch();
		Engine.Run(0.06f);
		Assert.Equal(-(AutoAdjust.Xmax - 0.55f), Glove.position.x, 3);
	}

	/// <summary>
	/// Both points, −45° at Xmax and 22.5° at −Xmax/2, fit a tilt of −45·x/Xmax, which is zero in
	/// the middle.
	/// </summary>
	[Fact]
	public void GloveTiltsWithItsX()
	{
		Play.Scene("arcade");
		Glove.position = new Vector3(AutoAdjust.Xmax, 1f, -1.2f);
		Engine.Run(Engine.FrameTime);
		Assert.Equal(-45f, Glove.eulerAngles.z, 3);
		Glove.position = new Vector3(-AutoAdjust.Xmax / 2f, 1f, -1.2f);
		Engine.Run(Engine.FrameTime);
		Assert.Equal(22.5f, Glove.eulerAngles.z, 3);
	}

	/// <summary>
	/// Alpha runs from 0.15 at the top height to 0.5 at the bottom, and the midpoint height 1.325
	/// gives the midpoint alpha 0.325.
	/// </summary>
	[Fact]
	public void ShadowDarkensAsTheGloveGoesDown()
	{
		Play.Scene("arcade");
		foreach (float[] heightAndAlpha in new[] { new[] { 2.35f, 0.15f }, new[] { 1.325f, 0.325f }, new[] { 0.3f, 0.5f } })
		{
			Glove.position = new Vector3(0f, heightAndAlpha[0], -1.2f);
			Engine.Run(Engine.FrameTime);
			Assert.Equal(heightAndAlpha[1], Scenes.shadow.GetComponent<Renderer>().material.GetColor("_Color").a, 3);
		}
	}

	[Fact]
	public void BallStrikingTheGloveSpawnsTheHitEffectAndItsSound()
	{
		Play.Scene("arcade");
		Soccer ball = Play.Kicked();
		Assert.False(Scenes.glove.GetComponent<Collider>().isTrigger);
		Scenes.Hit(ball, "Gloves");
		GameObject[] effects = GameObject.FindGameObjectsWithTag("Effect");
		Assert.Single(effects);
		Assert.Equal(ball.transform.position.z, effects[0].transform.position.z);
		Assert.True(Scenes.sound.hitGlove.isPlaying);
		Engine.Run(0.6f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Effect"));
	}

	/// <summary>
	/// While a ball is held the glove's collider becomes a trigger, so a further contact plays no
	/// sound and leaves the ball in Hold.
	/// </summary>
	[Fact]
	public void GloveLetsBallsThroughWhileNoneIsInPlay()
	{
		Play.Scene("arcade");
		Soccer ball = Play.Kicked();
		Scenes.Hit(ball, "GoalHolder");
		Assert.True(Scenes.glove.GetComponent<Collider>().isTrigger);
		Scenes.Hit(ball, "Gloves");
		Assert.False(Scenes.sound.hitGlove.isPlaying);
		Assert.Equal(BallState.Hold, ball.CurrentState);
	}
}
