/*
 * Builds the store's 3D preview and handles product selection through static state shared with
 * other scripts. Awake copies the inspector arrays and UI objects into statics and starts from the
 * items DataManager has equipped. SelectProduct records the chosen index for its kind, switches
 * the preview category and rebuilds the preview. A bought product is equipped at once, while an
 * unbought one reveals the buy button. ShowProduct destroys the previous preview objects and
 * instantiates only the prefabs for the current state, which MakeClean turns into still display
 * copies.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {
	
	public GameObject buyButton;
	public GameObject priceLabel;
	public UILabel introduction;
	
	public GameObject[] soccers;
	public GameObject[] effects;
	public GameObject[] gloves;
    public GameObject[] players;
	
	/// <summary>
	/// Static copies let the static methods run without an instance; the last Awake sets them.
	/// </summary>
	static GameObject[] Soccers = null;
	static GameObject[] Effects = null;
	static GameObject[] Gloves  = null;
    static GameObject[] Players = null;
	static GameObject Buybutton;
	static GameObject PriceLabel;
	static UILabel Introduction;
	
	static public Product SelectedProduct
	{
		get{ return selectedProduct; }
	}
	
	static Product selectedProduct;
	
	
	
	/// <summary>
	/// Each kind keeps its own index, so picking a glove leaves the chosen ball and effect in place
	/// for the soccer tab.
	/// </summary>
	static int currentModelIndex;
	static int currentEffectIndex;
	static int currentGlovesIndex;
    static int currentPlayersIndex;
	
	static GameObject currentSoccer;
	static GameObject currentEffect;
	static GameObject currentGloves;
    static GameObject currentPlayers;
	
	/// <summary>
	/// Awake does not set this, so the first preview uses whatever value it already holds;
	/// StoreUIManager sets it before Refresh.
	/// </summary>
	public static StoreState state;
	
	void Awake () 
	{
		Soccers          = soccers;
		Effects          = effects;
		Gloves           = gloves;
        Players          = players;
		Buybutton        = buyButton;
		PriceLabel       = priceLabel;
		Introduction     = introduction;
		
		// Enum values are used directly as array indices, so each prefab array must be ordered
		// like its enum.
		currentEffectIndex = (int)DataManager.effect;
		currentModelIndex  = (int)DataManager.model;
		currentGlovesIndex  = (int)DataManager.gloves;
        currentPlayersIndex  = (int)DataManager.player;
		
        ShowProduct(currentModelIndex, currentEffectIndex, currentGlovesIndex, currentPlayersIndex);
		
		HideBuyButton();
	}
	
	void Start()
	{
		HideBuyButton();
	}
	
	public static void Refresh()
	{
        ShowProduct(currentModelIndex, currentEffectIndex, currentGlovesIndex, currentPlayersIndex);
	}
	
	public static void SelectProduct(Product product)
	{
		selectedProduct = product;
		
		switch(product.kind)
		{
		// Effect and Model both show the soccer preview, so the ball and its effect appear
		// together.
		case ProductKind.Effect:
			currentEffectIndex = product.kindIndex;
			state = StoreState.Soccer;
			break;
		case ProductKind.Model:
			currentModelIndex = product.kindIndex;
			state = StoreState.Soccer;
			break;
		case ProductKind.Glove:
			currentGlovesIndex = product.kindIndex;
			state = StoreState.Gloves;
			break;
        case ProductKind.Player:
			currentPlayersIndex = product.kindIndex;
			state = StoreState.Players;
			break;
		}
		
        ShowProduct(currentModelIndex, currentEffectIndex, currentGlovesIndex, currentPlayersIndex);
		
		
		// Selecting an unbought item previews it without equipping it; only bought items are saved
		// as the current choice.
		if(!product.Bought)
		{
			ShowBuyButton();
		}
		else
		{
			switch(product.kind)
			{
			case ProductKind.Effect:
				DataManager.SetBallEffect((BallEffect)currentEffectIndex);
				break;
			case ProductKind.Model:
				DataManager.SetBallModel((BallModel)currentModelIndex);
				break;
			case ProductKind.Glove:
				DataManager.SetGloves((Gloves)currentGlovesIndex);
				break;
                case ProductKind.Player:
				DataManager.SetPlayers((Players)currentPlayersIndex);
				break;
			}

			HideBuyButton();
		}
	}
	
	
	static void ShowBuyButton()
	{
		Buybutton.SetActive(true);
		PriceLabel.SetActive(true);
	}
	
	static void HideBuyButton()
	{
		Buybutton.SetActive(false);
		PriceLabel.SetActive(false);
	}
	
    public static void ShowProduct(int modelIndex, int effectIndex, int glovesIndex, int playerIndex)
	{
		// All four previous objects are destroyed regardless of state, so switching category
		// leaves no stale model; Unity's bool check skips any already destroyed.
		if(currentSoccer)Destroy(currentSoccer);
		if(currentEffect)Destroy(currentEffect);
		if(currentGloves)Destroy(currentGloves);
        if (currentPlayers) Destroy(currentPlayers);

		switch(state)
		{
		case StoreState.Soccer:
			currentSoccer = (GameObject)Instantiate(Soccers[modelIndex], Vector3.zero, Quaternion.identity);
			MakeClean(currentSoccer);
		
			// Effect index 0 shows no effect, so Effects[0] is never instantiated; index 2
			// instantiates Effects[2] at the ball's position.
			if(effectIndex != 0)
			{
				currentEffect = (GameObject)Instantiate(Effects[effectIndex], Vector3.zero, Quaternion.identity);
				MakeClean(currentEffect);
			}

			break;
		case StoreState.Gloves:
			currentGloves = (GameObject)Instantiate(Gloves[glovesIndex],Vector3.zero, Quaternion.identity);
			MakeClean(currentGloves);
			break;
            case StoreState.Players:
			currentPlayers = (GameObject)Instantiate(Players[playerIndex],Vector3.zero, Quaternion.identity);
			MakeClean(currentPlayers);
			
			// Player prefabs are shrunk to 0.4 and lowered 0.2. They must hold a BoxCollider and a
			// SphereCollider with a renderer in their hierarchy, or these lines throw.
			currentPlayers.transform.position = new Vector3(0f,-0.2f,0f);
            currentPlayers.transform.localScale = new Vector3(0.4f,0.4f,0.4f);
			currentPlayers.GetComponentInChildren<BoxCollider>().transform.localPosition = Vector3.zero;
			currentPlayers.GetComponentInChildren<SphereCollider>().renderer.enabled =false;
			break;
		}
		
		// The introduction and price update only once a product has been selected.
		if(selectedProduct)
		{
			Introduction.text = selectedProduct.Introduction;
			PriceDisplay.SetPrice(selectedProduct);
		}
		
	}
	
	/// <summary>
	/// Strips behaviour so a preview stays still. Fades, auto-destruction, Soccer, GlovesRotate and
	/// animations are removed, so a preview ball is not kicked or self-destroyed. Rigidbodies go
	/// kinematic so nothing falls.
	/// </summary>
	static void MakeClean(GameObject obj)
	{
		AutoDestroy               [] destroyComps = obj.GetComponentsInChildren<AutoDestroy>();
		FadeInOutParticle         [] particleComps = obj.GetComponentsInChildren<FadeInOutParticle>();
		FadeInOut                 [] fadeInOutComps = obj.GetComponentsInChildren<FadeInOut>();
		Rigidbody                 [] rigidbodyComps = obj.GetComponentsInChildren<Rigidbody>();
		Soccer                    [] soccerComps = obj.GetComponentsInChildren<Soccer>();
		GlovesRotate              [] glovesComps = obj.GetComponentsInChildren<GlovesRotate>();
		Animation                 [] animationComps = obj.GetComponentsInChildren<Animation>();
        Animator                  [] animatorComps = obj.GetComponentsInChildren<Animator>();
		
		foreach(FadeInOut item in fadeInOutComps)
		{
			Destroy(item);
		}
		
		foreach( FadeInOutParticle item in particleComps)
		{
			Destroy(item);
		}
		
		foreach(AutoDestroy item in destroyComps)
		{
			Destroy(item);
		}
		
		foreach(Rigidbody item in rigidbodyComps)
		{
			item.isKinematic = true;
		}
		
		foreach(Soccer item in soccerComps)
		{
			Destroy(item);
		}
		
		foreach(GlovesRotate item in glovesComps)
		{
			Destroy(item);
		}
		
		foreach(Animation item in animationComps)
		{
			Destroy(item);
		}

        foreach (Animator item in animatorComps)
        {
            Destroy(item);
        }
	}

}
