using System.Linq;
using UnityEngine;
using Xunit;

public class BallTests
{
	/// <summary>
	/// The clock reaches 0.76 s with the ball still Static, and the kick lands in the next frame.
	/// At 3.98 s the ball is alive; by 4.04 s it is destroyed and a new one keeps the live count at
	/// one.
	/// </summary>
	[Fact]
	public void BallIsKickedAtThreeQuartersOfASecondAndGoesAtFour()
	{
		Play.Scene("arcade");
		Soccer ball = Play.Ball;
		Assert.Equal(1, SoccerManagerArcade.LiveCount);
		Engine.Run(0.74f);
		Assert.Equal(BallState.Static, ball.CurrentState);
		Assert.False(Scenes.sound.kickSound.isPlaying);
		Engine.Run(0.02f);
		Assert.Equal(BallState.Moving, ball.CurrentState);
		Assert.True(ball.rigidbody.velocity.magnitude > 0f);
		Assert.True(Scenes.sound.kickSound.isPlaying);

		Engine.Run(3.2f);
		Assert.True(ball);
		Engine.Run(0.06f);
		Assert.False(ball);
		Assert.NotSame(ball, Play.Ball);
		Assert.Equal(1, SoccerManagerArcade.LiveCount);
	}

	/// <summary>
	/// A first catch pays 50 points and 2 coins, also saved as TotalCoins. The ball's parent then
	/// sits under the glove, 0.15 ahead in z, until the ball is released as Out by 1.02 s.
	/// </summary>
	[Fact]
	public void CatchPaysAndHoldsTheBallForASecond()
	{
		Play.Scene("arcade");
		Soccer ball = Play.Kicked();
		Scenes.Hit(ball, "GoalHolder");
		Assert.Equal(BallState.Hold, ball.CurrentState);
		Assert.Equal(1, Combo.count);
		Assert.Equal(50, DataManager.score);
		Assert.Equal(2, DataManager.collectedCoins);
		Assert.Equal(2, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Contains("+2", Scenes.Hud());
		Assert.Contains(Scenes.Hud(), text => ball.slogan.Take(3).Contains(text));
		Assert.True(Scenes.sound.holdSound.isPlaying && Scenes.sound.cheerSound.isPlaying);

		Engine.Run(0.5f);
		Assert.Same(Scenes.glove.transform, ball.transform.parent.parent);
		Assert.Equal(Scenes.glove.transform.position.z + 0.15f, ball.transform.position.z, 3);
		Engine.Run(0.52f);
		Assert.Equal(BallState.Out, ball.CurrentState);
		Assert.Null(ball.transform.parent.parent);
		Assert.False(ball.rigidbody.isKinematic);
	}

	/// <summary>
	/// A block pays 10 points at once and its coin 0.2 s later. On the second kick, a goal after
	/// the block cancels the coin but keeps the points.
	/// </summary>
	[Fact]
	public void BlockPaysScoreAtOnceAndCoinsUnlessTheBallGoesIn()
	{
		Play.Scene("arcade");
		Soccer ball = Play.Kicked();
		Scenes.Hit(ball, "Gloves");
		Assert.Equal(BallState.Out, ball.CurrentState);
		Assert.Equal(10, DataManager.score);
		Assert.Equal(0, DataManager.collectedCoins);
		Assert.Equal(0.4f, ball.rigidbody.drag);
		Engine.Run(0.2f);
		Assert.Equal(1, DataManager.collectedCoins);
		Assert.Contains(Scenes.Hud(), text => ball.slogan.Skip(3).Contains(text));
		Assert.True(Scenes.sound.sloganBlockSound.isPlaying);

		Engine.Run(3.3f);
		ball = Play.Kicked();
		Scenes.Hit(ball, "Gloves");
		Scenes.Hit(ball, "Goal");
		Engine.Run(0.2f);
		Assert.Equal(1, DataManager.collectedCoins);
		Assert.Equal(20, DataManager.score);
	}

	/// <summary>
	/// The camera is still at 0.06 s, shaken by 0.16 s and back by 0.66 s, and the HintPoint is
	/// gone by 2.06 s. In endless mode a goal resets the combo but costs no life.
	/// </summary>
	[Fact]
	public void GoalCostsALifeInArcadeOnlyAndShakesTheCamera()
	{
		Play.Scene("arcade");
		Transform cam = Camera.main.transform;
		Vector3 origin = cam.position;
		Soccer ball = Play.Kicked();
		Combo.count = 3;
		Scenes.Hit(ball, "Goal");
		Assert.Equal(BallState.Goal, ball.CurrentState);
		Assert.Equal(2, DataManager.lives);
		Assert.Equal(0, Combo.count);
		Assert.True(Scenes.sound.booSound.isPlaying);
		Assert.Single(GameObject.FindGameObjectsWithTag("HintPoint"));
		Engine.Run(0.06f);
		Assert.Equal(origin, cam.position);
		Engine.Run(0.1f);
		Assert.NotEqual(origin, cam.position);
		Engine.Run(0.5f);
		Assert.Equal(origin, cam.position);
		Engine.Run(1.4f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("HintPoint"));

		Play.Scene("endless");
		Combo.count = 3;
		Scenes.Hit(Play.Kicked(), "Goal");
		Assert.Equal(3, DataManager.lives);
		Assert.Equal(0, Combo.count);
	}

	/// <summary>
	/// The goalpost keeps the ball Moving but adds drag and clears its sideways force; Out then
	/// ends the ball without costing a life.
	/// </summary>
	[Fact]
	public void GoalpostShakesAndSlowsTheBallAndOutEndsIt()
	{
		Play.Scene("arcade");
		Transform cam = Camera.main.transform;
		Vector3 origin = cam.position;
		Soccer ball = Play.Kicked();
		ball.constantForce.force = new Vector3(3f, 0f, 0f);
		Scenes.Hit(ball, "Goalpost");
		Assert.True(Scenes.sound.hitGoalpostSound.isPlaying);
		Assert.Equal(0.4f, ball.rigidbody.drag);
		Assert.Equal(Vector3.zero, ball.constantForce.force);
		Assert.Equal(BallState.Moving, ball.CurrentState);
		Engine.Run(0.1f);
		Assert.NotEqual(origin, cam.position);
		Engine.Run(0.8f);
		Assert.Equal(origin, cam.position);

		Scenes.Hit(ball, "Out");
		Assert.Equal(BallState.Out, ball.CurrentState);
		Assert.True(Scenes.sound.kickoutSound.isPlaying);
		Assert.Equal(3, DataManager.lives);
	}

	[Fact]
	public void OnlyAMovingBallCanBeCaughtOrBlocked()
	{
		Play.Scene("arcade");
		Soccer ball = Play.Ball;
		Engine.Run(0.1f);
		Scenes.Hit(ball, "GoalHolder");
		Scenes.Hit(ball, "Gloves");
		Assert.Equal(BallState.Static, ball.CurrentState);
		Assert.Equal(0, DataManager.score);
		Assert.Equal(0, Combo.count);
	}

	/// <summary>
	/// At combo 2 a Normal catch pays 150, three times the 50 of a first catch. Banana pays five
	/// times and CornerBall ten times both the Normal points and coins.
	/// </summary>
	[Theory]
	[InlineData(BallStyle.Normal, 150, 4)]
	[InlineData(BallStyle.Banana, 750, 20)]
	[InlineData(BallStyle.CornerBall, 1500, 40)]
	public void CatchPaysByStyleAndCombo(BallStyle style, int score, int coins)
	{
		Play.Scene("arcade");
		Soccer ball = Play.Kicked();
		ball.Style = style;
		Combo.count = 2;
		Scenes.Hit(ball, "GoalHolder");
		Assert.Equal(score, DataManager.score);
		Assert.Equal(coins, DataManager.collectedCoins);
	}

	/// <summary>
	/// Released within 0.32 s, against the full second a Normal catch is held.
	/// </summary>
	[Fact]
	public void ThreeBallAddsNoComboAndIsReleasedSooner()
	{
		Play.Scene("arcade");
		Soccer ball = Play.Kicked();
		ball.Style = BallStyle.ThreeBall;
		Scenes.Hit(ball, "GoalHolder");
		Assert.Equal(0, Combo.count);
		Engine.Run(0.32f);
		Assert.Equal(BallState.Out, ball.CurrentState);
		Assert.Null(ball.transform.parent.parent);
	}

	[Fact]
	public void ExtraLifeBallAddsALifeUpToTheMax()
	{
		Play.Scene("arcade");
		DataManager.lives = 2;
		Soccer ball = Play.Spawn("soccerLife");
		// One spawn frame plus 38 more give the ball the same 0.78 s that Play.Kicked gives a
		// scene's first ball.
		Engine.Run(0.76f);
		Scenes.Hit(ball, "GoalHolder");
		Assert.Equal(3, DataManager.lives);
		Assert.Equal(50, DataManager.score);
		Assert.Equal(1, Combo.count);
		Engine.Run(1.02f);
		Assert.Equal(BallState.Out, ball.CurrentState);

		ball = Play.Spawn("soccerLife");
		Engine.Run(0.76f);
		Scenes.Hit(ball, "GoalHolder");
		Assert.Equal(3, DataManager.lives);
	}

	/// <summary>
	/// Caught at combo 1 the shoe pays 1000 points and 20 coins, and blocked it pays ten times a
	/// Normal block. Its goal costs no life and keeps the combo at 2.
	/// </summary>
	[Fact]
	public void ShoeAppearsAtTheKickAndPaysMore()
	{
		Play.Scene("arcade");
		Soccer shoe = Play.Spawn("soccerShoe");
		Renderer look = shoe.GetComponentInChildren<Renderer>();
		Engine.Run(0.7f);
		Assert.False(look.enabled);
		Engine.Run(0.06f);
		Assert.True(look.enabled);
		Assert.True(Scenes.sound.kickShoeSound.isPlaying);
		Combo.count = 1;
		Scenes.Hit(shoe, "GoalHolder");
		Assert.Equal(1000, DataManager.score);
		Assert.Equal(20, DataManager.collectedCoins);

		shoe = Play.Spawn("soccerShoe");
		Engine.Run(0.76f);
		Scenes.Hit(shoe, "Gloves");
		Assert.Equal(1100, DataManager.score);
		Engine.Run(0.2f);
		Assert.Equal(30, DataManager.collectedCoins);

		shoe = Play.Spawn("soccerShoe");
		Engine.Run(0.76f);
		Scenes.Hit(shoe, "Goal");
		Assert.Equal(BallState.Goal, shoe.CurrentState);
		Assert.Equal(3, DataManager.lives);
		Assert.Equal(2, Combo.count);
		Assert.True(Scenes.sound.booSound.isPlaying);
	}
}
