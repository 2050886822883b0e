/*
 * A ball variant whose catch repeats Soccer's scoring with multiplier 5, also grants a life
 * through DataManager.AddLife, and always releases after 1 s whatever the style; everything else
 * is inherited.
 */
using UnityEngine;

public class SoccerAddLife : Soccer {

	public override void ProcessHoldBall(Collider other)
	{
		if(other.CompareTag("GoalHolder") && CurrentState == BallState.Moving )
		{
			OnEnterState(BallState.Hold);
			
			SetRigidbodyNotWork();
			
			float multiTimes = 5f;
			
			AddCombo();
			AddScore(50,multiTimes);
			AddCoin(multiTimes);
			
			DataManager.AddLife();
			
			AttachToGloves();
		
			Invoke("SetRigidbodyWork", 1f);
			Invoke("DetachFromGloves", 1f);
			
			print("Catch a Goal");
			Display.ShowSlogan(slogan[Random.Range(0,3)],-240f);
			SoundManager.PlaySloganHoldSound();
			
			ProcessAfterKick();
			
			SoundManager.PlayCheerSound();
			SoundManager.PlayHoldSound();
		}
	}
}
