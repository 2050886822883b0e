/*
 * Drives the store scene through clicks and tab switches and checks the preview objects, labels,
 * buy button and saved data. Clicking an item shows an inert preview and the price of an unowned
 * item. Clicking an owned item equips it and saves it in PlayerPrefs. Buying takes coins only when
 * they cover the price.
 */
using UnityEngine;
using Xunit;

public class StoreTests
{
	/// <summary>
	/// Reads the text of the UILabel on the store's price label object.
	/// </summary>
	static string Price { get { return Scenes.store.priceLabel.GetComponent<UILabel>().text; } }

	[Fact]
	public void ClickPreviewsAnItemAndEquipsItWhenBought()
	{
		Play.Scene("store");
		Assert.Equal("Ball0", Scenes.Preview("currentSoccer").name);
		// The default ball is owned, so there is nothing to buy.
		Assert.False(Scenes.store.buyButton.activeSelf);

		Play.Click(ProductKind.Model, 2);
		GameObject ball = Scenes.Preview("currentSoccer");
		Assert.Equal("Ball2", ball.name);
		Assert.Single(GameObject.FindGameObjectsWithTag("Soccer"));
		// The preview ball has no Soccer behaviour and a kinematic body, so it neither plays nor
		// falls; it is still the only object tagged Soccer.
		Assert.Empty(ball.GetComponentsInChildren<Soccer>());
		Assert.True(ball.GetComponentInChildren<Rigidbody>().isKinematic);
		Assert.True(Scenes.store.buyButton.activeSelf);
		Assert.Equal("200", Price);
		Assert.Equal("Golden Model", Scenes.store.introduction.text);
		// Previewing an unowned model leaves the equipped model unchanged.
		Assert.Equal(BallModel.Classic, DataManager.model);

		Play.Click(ProductKind.Effect, 1);
		GameObject effect = Scenes.Preview("currentEffect");
		Assert.Empty(effect.GetComponentsInChildren<AutoDestroy>());
		Assert.Empty(effect.GetComponentsInChildren<FadeInOut>());
		// With no self-destroy or fade parts, the effect preview must still exist after 5 s.
		Engine.Run(5f);
		Assert.True(effect);

		Play.Click(ProductKind.Effect, 0);
		Assert.False(Scenes.Preview("currentEffect"));
		Assert.False(Scenes.store.buyButton.activeSelf);
		// Effect 0 is owned, so clicking it both clears the preview and equips no effect.
		Assert.Equal(BallEffect.None, DataManager.effect);

		Play.Click(ProductKind.Player, 1);
		GameObject kicker = Scenes.Preview("currentPlayers");
		Assert.Equal(0.4f, kicker.transform.localScale.x);
		Assert.Equal(-0.2f, kicker.transform.position.y);
		Assert.False(kicker.GetComponentInChildren<SphereCollider>().renderer.enabled);
		Assert.Empty(kicker.GetComponentsInChildren<Animator>());
		// Showing a player removes the ball preview.
		Assert.False(Scenes.Preview("currentSoccer"));
	}

	[Fact]
	public void BoughtItemIsEquippedAndSaved()
	{
		// The glove is marked as bought, so clicking it equips instead of offering a purchase.
		Play.Scene("store", ("BoughtGlove1", 1));
		StoreUIManager.ShowGlovesPanel();
		Play.Click(ProductKind.Glove, 1);
		Assert.Equal("Glove1", Scenes.Preview("currentGloves").name);
		Assert.Empty(Scenes.Preview("currentGloves").GetComponentsInChildren<GlovesRotate>());
		Assert.False(Scenes.store.buyButton.activeSelf);
		Assert.Equal(Gloves.Pro, DataManager.gloves);
		Assert.Equal(1, PlayerPrefs.GetInt("Gloves"));

		// Reloading with saved Gloves and BallModel values shows those items as the starting
		// previews.
		Play.Scene("store", ("Gloves", 1), ("BallModel", 2));
		Assert.Equal("Ball2", Scenes.Preview("currentSoccer").name);
		StoreUIManager.ShowGlovesPanel();
		Assert.Equal("Glove1", Scenes.Preview("currentGloves").name);
	}

	[Fact]
	public void TabsSwitchPanelsAndPreviewAndLabelsShowTheData()
	{
		Play.Scene("store", ("TotalCoins", 70));
		StoreUIManager ui = Scenes.storeUI;
		// Labels fill in after one frame, not at scene load.
		Engine.Run(Engine.FrameTime);
		Assert.Equal("Max Life:3", ui.maxLife.text);
		Assert.Equal("Lives: 3", ui.lives.text);
		Assert.Equal("Coins: 0", ui.coins[0].text);
		Assert.Equal("70", ui.totalCoins.text);

		StoreUIManager.ShowGlovesPanel();
		Engine.Run(Engine.FrameTime);
		Assert.Equal("Itemtype_Selected", ui.itemGlovesBG.spriteName);
		Assert.Equal("Itemtype_Deselected", ui.itemSoccerBG.spriteName);
		// Each tab shows its pair of panels and hides the other pair, and each tab has its own
		// preview.
		Assert.True(ui.panelGloves.activeSelf && ui.panelPlayer.activeSelf);
		Assert.False(ui.panelBall.activeSelf || ui.panelEffect.activeSelf);
		Assert.Equal("Glove0", Scenes.Preview("currentGloves").name);
		Assert.False(Scenes.Preview("currentSoccer"));

		StoreUIManager.ShowSoccerPanel();
		Engine.Run(Engine.FrameTime);
		Assert.True(ui.panelBall.activeSelf && ui.panelEffect.activeSelf);
		Assert.False(ui.panelGloves.activeSelf || ui.panelPlayer.activeSelf);
		Assert.Equal("Itemtype_Selected", ui.itemSoccerBG.spriteName);
		Assert.Equal("Ball0", Scenes.Preview("currentSoccer").name);
		Assert.False(Scenes.Preview("currentGloves"));
	}

	[Fact]
	public void BuyButtonBuysWhenTheCoinsSufficeAndRefusesOtherwise()
	{
		Play.Scene("store", ("TotalCoins", 250));
		Play.Click(ProductKind.Model, 1);
		Scenes.store.buyButton.SendMessage("OnClick");
		Engine.Run(Engine.FrameTime);
		// Model 1 costs 100, so 250 coins become 150, saved both in memory and in PlayerPrefs.
		Assert.Equal(150, DataManager.totalCoins);
		Assert.Equal(150, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("BoughtModel1"));
		Assert.True(Scenes.sound.buySuccessfulSound.isPlaying);
		Assert.Equal(BallModel.Street, DataManager.model);
		Assert.False(Scenes.store.buyButton.activeSelf);
		Assert.Equal("150", Scenes.storeUI.totalCoins.text);

		Play.Click(ProductKind.Model, 2);
		Scenes.store.buyButton.SendMessage("OnClick");
		// Model 2 costs 200, more than the 150 left, so nothing is spent or saved and the buy
		// button stays shown.
		Assert.Equal(150, DataManager.totalCoins);
		Assert.Equal(0, PlayerPrefs.GetInt("BoughtModel2"));
		Assert.True(Scenes.sound.notEnoughCoinsSound.isPlaying);
		Assert.Equal(BallModel.Street, DataManager.model);
		Assert.True(Scenes.store.buyButton.activeSelf);
	}
}
