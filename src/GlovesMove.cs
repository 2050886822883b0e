using UnityEngine;

public class GlovesMove : MonoBehaviour {
	private Transform myTrans;
	// Use this for initialization
	public Vector3 offset;
	void Start () {
	
		myTrans = transform;
		
	}
	
	void FixedUpdate () {
	
		ProcessPosition();
	}
	

	/// <summary>
	/// As a trigger, balls pass through the glove instead of bouncing off. Soccer sets this from
	/// its state.
	/// </summary>
	public void CanBlock(bool can)
	{
		if(can)
		{
			collider.isTrigger = false;
		}
		else
		{
			collider.isTrigger = true;
		}
	}
	
	void ProcessPosition()
	{
		if(TouchManager.touchCount > 0)
		{
			// The glove follows the touch in these three states, play (eTurtoring) included.
			// Otherwise it keeps its last position.
			if(GameManager.currentState == GameState.Begin || GameManager.currentState == GameState.PlayAnimation || GameManager.currentState == GameState.eTurtoring)
			{
				Vector3 temp = TouchManager.myTouch.touchPosition;
				// The touch is projected 2.8 units in front of the camera, then offset and clamped
				// to y 0.3–2.35 and to x within Xmax − 0.55 on each side.
				temp.z = 2.8f;
				
				Vector3 v = Camera.main.ScreenToWorldPoint(temp);
				v.y = Mathf.Clamp( (v.y + offset.y),0.3f,2.35f);
				v.x = Mathf.Clamp( (v.x + offset.x),-1 * (AutoAdjust.Xmax - 0.55f),AutoAdjust.Xmax - 0.55f);
				
				myTrans.position = v ;
			}
		}
	}
}
