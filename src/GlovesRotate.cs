/*
 * Each physics step tilts the object around z by its x position: x at AutoAdjust.Xmax gives -45
 * degrees and -Xmax gives +45, while x and y rotation are kept.
 */
using UnityEngine;

public class GlovesRotate : MonoBehaviour {
	private Transform myTrans;
	// Use this for initialization
	void Start () {
	
		myTrans = transform;
	}
	
	void FixedUpdate () {
	
		ProcessRotation();
	}
	
	void ProcessRotation()
	{
		myTrans.eulerAngles = new Vector3(
		myTrans.eulerAngles.x,
		myTrans.eulerAngles.y,
		-myTrans.position.x / AutoAdjust.Xmax * 45f
		);
	}
}
