/*
 * Switches the store between its ball and gloves tabs and keeps the life and coin labels current.
 * Awake copies the tab sprites and panels into statics so the static Show methods can be called
 * from elsewhere. Update rewrites every assigned label from DataManager each frame.
 */
using UnityEngine;

public class StoreUIManager : MonoBehaviour {

	public UISprite itemSoccerBG;
	public UISprite itemGlovesBG;
	public GameObject panelBall;
	public GameObject panelEffect;
	public GameObject panelGloves;
    public GameObject panelPlayer;
	public UILabel maxLife;
	public UILabel lives;
	public UILabel [] coins;
	public UILabel totalCoins;
	
	static UISprite _itemSoccerBG;
	static UISprite _itemGlovesBG;
	static GameObject _panelBall;
	static GameObject _panelEffect;
	static GameObject _panelGloves;
    static GameObject _panelPlayer;
	
	
	
	void Awake ()
	{
		_itemSoccerBG = itemSoccerBG;
		_itemGlovesBG = itemGlovesBG;
		_panelBall = panelBall;
		_panelEffect = panelEffect;
		_panelGloves = panelGloves;
        _panelPlayer = panelPlayer;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Each label is optional, and unassigned ones are skipped.
		if(maxLife)
		{
			maxLife.text = Localization.Get("MaxLife") + ":" + DataManager.maxLives.ToString();
		}
		
		if(lives)
		{
			lives.text = "Lives: " + DataManager.lives.ToString();
		}
		
		foreach(UILabel coin in coins)
		{
			if(coin)
			{
				coin.text = "Coins: "+ DataManager.collectedCoins.ToString();
			}	
		}
		
		if(totalCoins)
		{
			totalCoins.text = DataManager.totalCoins.ToString();
		}
	}
	
	public static void ShowSoccerPanel()
	{
		// Hiding all panels and deselecting both tabs first leaves only the chosen tab's panels
		// and highlight visible.
		HideAllPanel();
		SetAllBtnDeselected();
		_itemSoccerBG.spriteName = "Itemtype_Selected";
		
		_panelBall.SetActive(true);
		_panelEffect.SetActive(true);
		
		// State is set before Refresh so the preview rebuilds for the new tab.
		StoreManager.state = StoreState.Soccer;
		StoreManager.Refresh();
	}
	
	public static void ShowGlovesPanel()
	{
		HideAllPanel();
		SetAllBtnDeselected();
		_itemGlovesBG.spriteName = "Itemtype_Selected";
		
		_panelGloves.SetActive(true);
        // The gloves tab also shows the player panel, though the state stays Gloves until a player
        // is selected.
        _panelPlayer.SetActive(true);
		
		StoreManager.state = StoreState.Gloves;
		StoreManager.Refresh();
	}
	
	static void HideAllPanel()
	{
		_panelBall.SetActive(false);
		_panelEffect.SetActive(false);
		_panelGloves.SetActive(false);
        _panelPlayer.SetActive(false);
	}
	
	static void SetAllBtnDeselected()
	{
		_itemSoccerBG.spriteName = "Itemtype_Deselected";
		_itemGlovesBG.spriteName = "Itemtype_Deselected";
	}
}
