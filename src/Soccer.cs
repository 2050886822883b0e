/*
 * Drives one kicked ball through its states. It starts Static, and 0.75 s after Start, Kicked
 * applies force, spin and a sideways constant force and enters Moving. Trigger and collision
 * callbacks then end the kick as a catch (Hold), block, goal or out, and award score and coins
 * through DataManager with Combo as the multiplier. OnEnterState records the state and switches
 * the collider of the GlovesMove found by tag between solid and trigger. A caught ball's root
 * hangs under the gloves until a delayed release, and Start schedules the ball's own destruction 4
 * s later.
 */
using UnityEngine;

public class Soccer : MonoBehaviour {
	
    public GameObject hintPoint;
	
	private BallState currentState;
	
	public Vector3 originPos;
	public Vector3 targetPos;
	
	public Transform myTrans;
	public Transform glovesTrans;
	
	public float bananaForce;
	public float kickForce;
	public Vector3 kickDirection;
	
	public BallStyle style;
	
	public GlovesMove myGlovesMove;
	
	/// <summary>
	/// Indices 0-2 are catch slogans and 3-6 are block slogans; Random.Range with ints excludes its
	/// upper bound.
	/// </summary>
	public string [] slogan = new string[] 
	{
		"Great Save",
		"Super Save",
		"Clean Catching",
		"Awesome",
		"Good",
		"Well Done",
		"Not Bad"
	};
	
	public BallState CurrentState
	{
		get{ return currentState;}
	}
	
	public float BananaForce
	{
		get{return bananaForce;}
		set{bananaForce = value;}
	}
	
	public BallStyle Style
	{
		get{return style;}
		set{style = value;}
	}
	
	public float KickForce
	{
		get{return kickForce;}
		set{kickForce = value;}
	}
	
	public Vector3 KickDirection
	{
		get{return kickDirection;}
		set{kickDirection = value;}
	}
	
	
	//--Send Events
	public void OnEnterState(BallState state)
	{
		currentState = state;
		
		// Only Static and Moving keep the glove collider solid; any other state makes it a
		// trigger, so the ball passes through the glove.
		switch(state)
		{
		case BallState.Static:
		case BallState.Moving:
				myGlovesMove.CanBlock(true);
			break;
		default:
				myGlovesMove.CanBlock(false);
			break;
		}
	}

	public virtual void Start()
	{
		myTrans = transform;
		originPos = transform.position;
		
		// Caps the spin that the torque in Kicked (kickForce times 100) can build up.
		rigidbody.SetMaxAngularVelocity(15f);
		
		glovesTrans = GameObject.FindGameObjectWithTag("Gloves").transform;
		myGlovesMove = GameObject.FindGameObjectWithTag("Gloves").GetComponent<GlovesMove>();
		
		OnEnterState(BallState.Static);
		
		Invoke("Kicked",0.75f);
		
		//destroy this soccer if it still exists after 4 seconds
		Invoke("SelfDestroy", 4f);
		
	}
	
	
	public virtual void Update()
	{
	
		if(currentState == BallState.Hold)
		{
			ProcessAttachGlovesPosition();
		}
		
	}
	
	public void ProcessAttachGlovesPosition()
	{
		// Re-pinned every frame while held: the ball sits 0.15 ahead of its parent, and the parent
		// sits at the gloves' origin. This assumes the ball's parent is the root that
		// AttachToGloves hangs under the gloves.
		myTrans.localPosition  = new Vector3(0f,0f,0.15f);
		myTrans.parent.localPosition  = Vector3.zero;
	}
	
	public void Kicked()
	{
		rigidbody.AddForce(kickDirection * kickForce);
		rigidbody.AddTorque(Vector3.down * kickForce * 100f);
		
		// This sideways push curves the ball until ProcessAfterKick zeroes it.
		constantForce.force = new Vector3(bananaForce,0f,0f);
		
		OnEnterState(BallState.Moving);
		
		SoundManager.PlayKickSound();
	}
	
	public void Reset()
	{
		rigidbody.velocity =Vector3.zero;
		myTrans.position = originPos;
		
		OnEnterState(BallState.Static);
	}
	
	
	public void SelfDestroy()
	{
		if(DataManager.mode == GameMode.Arcade)
		{
			// The root is reported to the manager, but only this component's own object is
			// destroyed.
			SoccerManagerArcade.ReduceLiveSoccer(transform.root.gameObject);
		}
		
		if(DataManager.mode == GameMode.Endless)
		{
			SoccerManagerEndless.ReduceLiveSoccer(transform.root.gameObject);
		}
		
		
		Destroy(gameObject);
	}
	
	public void OnTriggerEnter(Collider other)
	{
		// Every trigger runs all three checks, and each check acts only on its own tag.
		ProcessHoldBall(other);
		ProcessKickIn(other);
		ProcessKickOut(other);
	}
	
	public void OnCollisionEnter(Collision other)
	{
		ProcessBlockBall(other.collider);
		
		if(other.collider.CompareTag("Goalpost"))
		{
			SoundManager.PlayHitGoalpostSound();
			CameraManager.Shake(0.01f, 0.8f, 0f);
			
			ProcessAfterKick();
		}
	}
	
	
	public virtual void ProcessKickIn(Collider other)
	{
		if(other.CompareTag("Goal"))
		{
			// Only Arcade loses a life on a goal; both modes reset the combo.
			if(DataManager.mode == GameMode.Arcade)
			{
				DataManager.ReduceLife();
			}
			
			Combo.Reset();
			
			OnEnterState(BallState.Goal);
			
			Instantiate(hintPoint, myTrans.position, Quaternion.identity);
			ProcessAfterKick();
			
			SoundManager.PlayBooSound();
			
			CameraManager.Shake(0.03f, 0.5f, 0.08f);
		}
	}
	
	
	public virtual void ProcessHoldBall(Collider other)
	{
		// Requiring Moving means a ball that is already held, blocked, out or in the goal cannot
		// be caught.
		if(other.CompareTag("GoalHolder") && currentState == BallState.Moving )
		{
			OnEnterState(BallState.Hold);
			
			SetRigidbodyNotWork();
			
			float multiTimes = 5f;
			AddCombo();
			AddScore(50,multiTimes);
			AddCoin(multiTimes);
			
			AttachToGloves();
			
			// ThreeBall is released after 0.3 s instead of 1 s; SetRigidbodyWork then enters Out.
			if(style != BallStyle.ThreeBall)
			{
				Invoke("DetachFromGloves", 1f);
				Invoke("SetRigidbodyWork", 1f);
			}
			else
			{
				Invoke("DetachFromGloves", 0.3f);
				Invoke("SetRigidbodyWork", 0.3f);
			}
			
			print("Catch a Goal");
			
			Display.ShowSlogan(slogan[Random.Range(0,3)],-240f);
			SoundManager.PlaySloganHoldSound();
			
			ProcessAfterKick();
			
			SoundManager.PlayHoldSound();
			SoundManager.PlayCheerSound();
		}
	}
	
	public void ProcessKickOut(Collider other)
	{
		if(other.CompareTag("Out"))
		{
			SoundManager.PlayKickoutSound();
			
			OnEnterState(BallState.Out);
		}
	}
	
	public virtual void ProcessBlockBall(Collider other)
	{
		// The state test, together with the switch to Out, makes each ball count as a block at
		// most once.
		if(other.CompareTag("Gloves") && currentState == BallState.Moving)
		{
			AddScore(10,2f);
			
			ProcessAfterKick();
			
			OnEnterState(BallState.Out);
			
			// Coins follow after 0.2 s and are skipped if the ball has reached the goal by then.
			Invoke("AddCoin2",0.2f);
			
		}
	}
	
	public void AddCombo()
	{
		// ThreeBall catches pay out but never raise the combo.
		if(style != BallStyle.ThreeBall)
		{
			Combo.Add();
		}
	}
	
	public void AddCoin2()
	{
		if(currentState != BallState.Goal)
		{
			AddCoin(2);
			Display.ShowSlogan(slogan[Random.Range(3,7)],-240f);
			SoundManager.PlaySloganBlockSound();
			
			SoundManager.PlayCheerSound();
		}
	}
	public virtual void AddCoin(float multiTimes)
	{
		if(currentState != BallState.Goal)
		{
			int count = 0;
			
			// Example with Combo.count 2 and multiTimes 5: Banana or Thunder give 3*5 = 15 coins,
			// and the doubled styles give 30. Normal ignores multiTimes and gives 3. A style
			// outside these cases adds nothing yet still shows +0.
			switch(style)
			{
				case BallStyle.Banana:
				case BallStyle.Thunder:
					count = (int)((Combo.count + 1) * multiTimes);
					if(DataManager.mode == GameMode.Endless)
					{
						DataManager.AddCoinAndEXP(count);
					}
					
					if(DataManager.mode == GameMode.Arcade)
					{
						DataManager.AddCoin(count);
					}
					break;
				case BallStyle.CornerBall:
				case BallStyle.ThreeBall:
				case BallStyle.RealFake:
					count = (int)((Combo.count + 1)* multiTimes * 2f);
					if(DataManager.mode == GameMode.Endless)
					{
						DataManager.AddCoinAndEXP(count);
					}
					
					if(DataManager.mode == GameMode.Arcade)
					{
						DataManager.AddCoin(count);
					}
					break;
				case BallStyle.Normal:
					count = Combo.count + 1;
					if(DataManager.mode == GameMode.Endless)
					{
						DataManager.AddCoinAndEXP(count);
					}
					
					if(DataManager.mode == GameMode.Arcade)
					{
						DataManager.AddCoin(count);
					}
					
					break;
			}
				
			
			Display.ShowAddCoins("+"+count,-150f);
		}
	}
	
	public virtual void AddScore(int baseScore,float multiTimes)
	{
		switch(style)
		{
			case BallStyle.Banana:
			case BallStyle.Thunder:
				// With baseScore 50, multiTimes 5 and combo 3, this adds 750 points, 1500 for the
				// doubled styles, and 150 for Normal. Combo counts 0 and 1 both multiply by 1.
				DataManager.AddScore( (int)(baseScore * multiTimes * (Combo.count == 0?1:Combo.count)));
				break;
			case BallStyle.CornerBall:
			case BallStyle.ThreeBall:
			case BallStyle.RealFake:
				DataManager.AddScore( (int)(baseScore * multiTimes * (Combo.count == 0?1:Combo.count)) * 2);
				break;
			case BallStyle.Normal:
				DataManager.AddScore( baseScore * (Combo.count == 0?1:Combo.count));
				break;
		}
	}
	
	public void SetRigidbodyWork()
	{
		// Entering Out after release keeps a dropped ball from being caught or blocked again.
		rigidbody.isKinematic = false;
		
		OnEnterState(BallState.Out);
	}
	
	public void SetRigidbodyNotWork()
	{
		rigidbody.isKinematic = true;
		
		OnEnterState(BallState.Hold);
	}
	
	public void AttachToGloves()
	{
		// The whole root follows the gloves, not just this object.
		myTrans.root.parent = glovesTrans;
	}
	
	public void DetachFromGloves()
	{
		myTrans.parent.parent = null;
	}
	
	public void ProcessAfterKick()
	{
		// After any outcome the ball slows under drag and stops curving.
		rigidbody.drag = 0.4f;
		constantForce.force = Vector3.zero;
	}
}
