/*
 * A shoe variant of Soccer whose renderer stays hidden until 0.75 s, when Kicked also fires, and
 * which uses its own scoring formulas. A catch uses multiplier 10, and a block scores with 5 and
 * pays its coins after 0.2 s. A goal costs no life, keeps the combo and does not shake the camera.
 */
using UnityEngine;

public class SoccerShoe : Soccer {
	
	private Renderer myRenderer;
	public new void Start()
	{
		// Base setup runs first, so the state, the kick and the self-destroy are scheduled before
		// the renderer is hidden.
		base.Start();
		
		myRenderer = GetComponentInChildren<Renderer>();
		myRenderer.enabled = false;
		Invoke("Show",0.75f);
		
	}
	
	void Show()
	{
		myRenderer.enabled = true;
		
		SoundManager.PlayKickShoeSound();
	}
	
	public override void ProcessHoldBall(Collider other)
	{
		if(other.CompareTag("GoalHolder") && CurrentState == BallState.Moving )
		{
			OnEnterState(BallState.Hold);
			
			SetRigidbodyNotWork();
			
			float multiTimes = 10f;
			AddCombo();
			AddScore(50,multiTimes);
			AddCoin(multiTimes);
			
			AttachToGloves();
			
			Invoke("SetRigidbodyWork", 1f);
			Invoke("DetachFromGloves", 1f);
			
			print("Catch a Shoe");
			
			Display.ShowSlogan(slogan[Random.Range(0,3)],-240f);
			SoundManager.PlaySloganHoldSound();
			
			ProcessAfterKick();
			
			SoundManager.PlayHoldSound();
			SoundManager.PlayCheerSound();
		}
	}
	
	public override void ProcessBlockBall(Collider other)
	{
		if(other.CompareTag("Gloves") && CurrentState == BallState.Moving)
		{
			AddScore(10,5f);
			
			ProcessAfterKick();
			
			OnEnterState(BallState.Out);
			
			Invoke("AddCoin5",0.2f);
		}
	}
	
	
	public override void ProcessKickIn(Collider other)
	{
		if(other.CompareTag("Goal"))
		{
			OnEnterState(BallState.Goal);
			
			Instantiate(hintPoint, myTrans.position, Quaternion.identity);
			ProcessAfterKick();
			
			SoundManager.PlayBooSound();
		}
	}
	
	
	public void AddCoin5()
	{
		if(CurrentState != BallState.Goal)
		{
			AddCoin(5);
			SoundManager.PlayCheerSound();
		}	
	}
	public override void AddCoin(float multiTimes)
	{
		if(CurrentState != BallState.Goal)
		{
			// Coins equal multiTimes times the combo, with combo 0 counted as 1: a catch at combo
			// 3 pays 30, and at combo 0 it pays 10.
			int count = (int)(Combo.count == 0? multiTimes: Combo.count*multiTimes);
			if(DataManager.mode == GameMode.Endless)
			{
				DataManager.AddCoinAndEXP(count);
			}
			
			if(DataManager.mode == GameMode.Arcade)
			{
				DataManager.AddCoin(count);
			}
			
			Display.ShowAddCoins("+"+count,-150f);
		}
	}
	
	public override void AddScore(int baseScore,float multiTimes)
	{
		// Style is ignored here: a catch at combo 2 scores 50*10*2 = 1000.
		DataManager.AddScore( (int)(baseScore * multiTimes * (Combo.count == 0?1:Combo.count)));
	}
}
