using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The HUD's messages. Each one shows on a label at its height y for showTime seconds. Messages at
/// different heights show together; a new one at the same height replaces the old.
/// </summary>
public class Display : MonoBehaviour {
	
	public float showTime = 1f;
	
	static Display instance;
	Dictionary<float, UILabel> labels = new Dictionary<float, UILabel>();
	Dictionary<UILabel, float> timeLeft = new Dictionary<UILabel, float>();
	
	void Awake () {
		instance = this;
	}
	
	void Update () {
		foreach(UILabel label in new List<UILabel>(timeLeft.Keys))
		{
			timeLeft[label] -= Time.deltaTime;
			if(timeLeft[label] <= 0f)
			{
				label.gameObject.SetActive(false);
				timeLeft.Remove(label);
			}
		}
	}
	
	public static void ShowSlogan(string slogan, float y)
	{
		instance.Show(slogan, y);
	}
	
	public static void ShowAddCoins(string coins, float y)
	{
		instance.Show(coins, y);
	}
	
	public static void ShowBanana(float y)
	{
		instance.Show("Banana Ball", y);
	}
	
	public static void ShowThunder(float y)
	{
		instance.Show("Thunder Ball", y);
	}
	
	public static void ShowCornerball(float y)
	{
		instance.Show("Corner Ball", y);
	}
	
	public static void Show3Ball(float y)
	{
		instance.Show("Three Balls", y);
	}
	
	public static void ShowRealFake(float y)
	{
		instance.Show("Real or Fake", y);
	}
	
	void Show(string text, float y)
	{
		UILabel label;
		if(!labels.TryGetValue(y, out label))
		{
			GameObject obj = new GameObject("Message");
			obj.transform.parent = transform;
			obj.transform.localPosition = new Vector3(0f, y, 0f);
			label = obj.AddComponent<UILabel>();
			labels[y] = label;
		}
		label.text = text;
		label.gameObject.SetActive(true);
		timeLeft[label] = showTime;
	}
}
