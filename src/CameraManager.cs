using UnityEngine;

/// <summary>
/// Shakes the main camera, on which it sits, and then puts it back where it was.
/// </summary>
public class CameraManager : MonoBehaviour {
	
	static CameraManager instance;
	Vector3 originPos;
	float amount;
	float time;
	float shakeLeft;
	
	void Awake () {
		instance = this;
		originPos = transform.position;
	}
	
	/// <summary>
	/// After delay, the camera moves by up to amount on each axis every frame for time seconds.
	/// </summary>
	public static void Shake(float amount, float time, float delay)
	{
		instance.amount = amount;
		instance.time = time;
		instance.Invoke("StartShake", delay);
	}
	
	void StartShake()
	{
		shakeLeft = time;
	}
	
	void Update () {
		if(shakeLeft <= 0f)
		{
			return;
		}
		shakeLeft -= Time.deltaTime;
		if(shakeLeft > 0f)
		{
			transform.position = originPos + new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), Random.Range(-amount, amount));
		}
		else
		{
			transform.position = originPos;
		}
	}
}
