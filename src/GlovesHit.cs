/*
 * Spawns hitEffect and plays the glove hit sound when an object tagged Soccer collides with this
 * one.
 */
using UnityEngine;

public class GlovesHit : MonoBehaviour {

	public GameObject hitEffect;
	private Transform myTrans;
	// Use this for initialization
	void Start () {
	
		myTrans = transform;
	}
	
	void OnCollisionEnter(Collision other)
	{
		if(other.collider.CompareTag("Soccer"))
		{
			ProcessHit(other.contacts);
			SoundManager.PlayHitGlove();
		}
	}
		
	void ProcessHit(ContactPoint [] contacts)
	{	
		// Only the first contact point places the effect.
		Instantiate(hitEffect, contacts[0].point, Quaternion.identity);
	}
}
