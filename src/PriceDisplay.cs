using UnityEngine;

/// <summary>
/// The price label beside the buy button.
/// </summary>
public class PriceDisplay : MonoBehaviour {
	
	public UILabel label;
	
	static UILabel Label;
	
	void Awake () {
		Label = label;
	}
	
	public static void SetPrice(Product product)
	{
		Label.text = product.price.ToString();
	}
}
