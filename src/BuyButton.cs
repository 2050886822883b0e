using UnityEngine;

/// <summary>
/// The store's buy button. A click buys the selected product when the saved coins cover its price,
/// then selects it again so that it is equipped; otherwise nothing changes.
/// </summary>
public class BuyButton : MonoBehaviour {
	
	void OnClick()
	{
		Product product = StoreManager.SelectedProduct;
		if(DataManager.totalCoins >= product.price)
		{
			DataManager.SpendCoins(product.price);
			product.SetBought();
			SoundManager.PlayBuySuccessfulSound();
			StoreManager.SelectProduct(product);
		}
		else
		{
			SoundManager.PlayNotEnoughCoinsSound();
		}
	}
}
