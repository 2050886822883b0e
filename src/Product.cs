using UnityEngine;

/// <summary>
/// A store item. A click on it (NGUI sends OnClick) hands it to the store, which previews it and
/// equips it when it is bought: free, or saved as bought.
/// </summary>
public class Product : MonoBehaviour {
	
	public ProductKind kind;
	public int kindIndex;
	public int price;
	public string introduction;
	
	public bool Bought
	{
		get{ return price == 0 || PlayerPrefs.GetInt(SaveKey) == 1; }
	}
	
	public string Introduction
	{
		get{ return introduction; }
	}
	
	string SaveKey
	{
		get{ return "Bought" + kind + kindIndex; }
	}
	
	public void SetBought()
	{
		PlayerPrefs.SetInt(SaveKey, 1);
		PlayerPrefs.Save();
	}
	
	void OnClick()
	{
		StoreManager.SelectProduct(this);
	}
}
