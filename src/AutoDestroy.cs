using UnityEngine;

/// <summary>
/// Removes its object lifeTime seconds after it starts.
/// </summary>
public class AutoDestroy : MonoBehaviour {
	
	public float lifeTime = 2f;
	
	void Start () {
		Invoke("SelfDestroy", lifeTime);
	}
	
	void SelfDestroy()
	{
		Destroy(gameObject);
	}
}
