// Plays Unity's part: builds the scene that the argument names (arcade, endless or store), then
// runs the actions read from standard input, one a line, each but wait followed by one frame, and
// prints what each one changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// Both cultures are set to invariant so that float.Parse of arguments such as "0.5" and
		// the F2 and F1 formats in the printed lines use a dot on any machine; CurrentCulture
		// covers the running thread and DefaultThreadCurrentCulture covers threads made later.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// With no argument the game runs in arcade; any argument other than store or endless also
		// ends up in the arcade game, through the else branch below.
		string scene = args.Length > 0 ? args[0] : "arcade";
		Engine.Reset("PlayerPrefs.txt");
		if (scene == "store")
		{
			Scenes.Store();
		}
		else
		{
			Scenes.Game(scene == "endless" ? GameMode.Endless : GameMode.Arcade);
		}
		// One frame runs before the start line, so that line shows the scene after its first frame
		// and not as it was built.
		Engine.Run(Engine.FrameTime);
		Console.WriteLine("start: " + (scene == "store" ? StoreLine() : GameLine()));
		string line;
		// Runs until end of input; a line that is empty or only spaces is skipped and prints
		// nothing.
		while ((line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length > 0)
			{
				Act(word);
				// A wait already moves the clock by its own seconds inside Act, so it takes no
				// extra frame.
				if (word[0] != "wait")
				{
					Engine.Run(Engine.FrameTime);
				}
				Console.WriteLine(line.Trim() + ": " + (scene == "store" ? StoreLine() : GameLine()));
			}
		}
	}

	/// <summary>
	/// Extra words are ignored. An unknown first word changes nothing but still gets a frame and a
	/// printed line; missing arguments throw IndexOutOfRangeException and unreadable numbers throw
	/// FormatException.
	/// </summary>
	static void Act(string[] word)
	{
		switch (word[0])
		{
			case "touch":
				Engine.Touch(new Vector2(float.Parse(word[1]), float.Parse(word[2])));
				break;
			case "lift":
				Engine.Touch();
				break;
			case "wait":
				Engine.Run(float.Parse(word[1]));
				break;
			case "hit":
				List<Soccer> balls = Scenes.Balls();
				// Hits the last ball in the list, so at least one live ball is needed; with none,
				// the index is -1 and the call throws.
				Scenes.Hit(balls[balls.Count - 1], word[1]);
				break;
			case "reset":
				if (DataManager.mode == GameMode.Arcade)
				{
					SoccerManagerArcade.Reset();
				}
				else
				{
					SoccerManagerEndless.Reset();
				}
				break;
			case "tab":
				// Any word other than ball opens the gloves tab.
				if (word[1] == "ball")
				{
					StoreUIManager.ShowSoccerPanel();
				}
				else
				{
					StoreUIManager.ShowGlovesPanel();
				}
				break;
			case "select":
				// Matches the kind's name and the index: "select Model 2" picks the third ball,
				// priced 200 by Scenes.Panel. When nothing matches, Find gives null and the call
				// throws.
				Scenes.products.Find(p => p.kind.ToString() == word[1] && p.kindIndex == int.Parse(word[2])).gameObject.SendMessage("OnClick");
				break;
			case "buy":
				// The button works on whatever StoreManager.SelectedProduct holds.
				Scenes.store.buyButton.SendMessage("OnClick");
				break;
		}
	}

	/// <summary>
	/// Each ball prints as Style/State, the balls joined by spaces, and the shadow as the alpha of
	/// its "_Color".
	/// </summary>
	static string GameLine()
	{
		List<string> balls = new List<string>();
		foreach (Soccer ball in Scenes.Balls())
		{
			balls.Add(ball.Style + "/" + ball.CurrentState);
		}
		return string.Format("t={0:F2} glove={1} tilt={2:F1} shadow={3:F2} balls=[{4}] score={5} coins={6} total={7} lives={8} combo={9} level={10} exp={11} hud=[{12}] sounds=[{13}]",
			Time.realtimeSinceStartup, Scenes.glove.transform.position, Scenes.glove.transform.eulerAngles.z,
			Scenes.shadow.GetComponent<Renderer>().material.GetColor("_Color").a, string.Join(" ", balls), DataManager.score,
			DataManager.collectedCoins, DataManager.totalCoins, DataManager.lives, Combo.count,
			LevelManager.CurrentLevel, DataManager.exp, string.Join(" | ", Scenes.Hud()), string.Join(" ", Scenes.Playing()));
	}

	/// <summary>
	/// Preview objects that are null are left out. The tab reads ball while the ball tab's sprite
	/// is Itemtype_Selected, and the panels show one letter per active panel, so a fresh store
	/// prints BE--.
	/// </summary>
	static string StoreLine()
	{
		List<string> preview = new List<string>();
		foreach (string name in new[] { "currentSoccer", "currentEffect", "currentGloves", "currentPlayers" })
		{
			GameObject obj = Scenes.Preview(name);
			if (obj)
			{
				preview.Add(obj.name);
			}
		}
		StoreUIManager ui = Scenes.storeUI;
		return string.Format("preview={0} buy={1} price={2} intro=\"{3}\" equipped={4}/{5}/{6}/{7} labels=\"{8}\" \"{9}\" \"{10}\" \"{11}\" tab={12} panels={13}{14}{15}{16} sounds=[{17}]",
			string.Join("+", preview), Scenes.store.buyButton.activeSelf ? "shown" : "hidden",
			Scenes.store.priceLabel.GetComponent<UILabel>().text, Scenes.store.introduction.text,
			DataManager.model, DataManager.effect, DataManager.gloves, DataManager.player,
			ui.maxLife.text, ui.lives.text, ui.coins[0].text, ui.totalCoins.text,
			ui.itemSoccerBG.spriteName == "Itemtype_Selected" ? "ball" : "gloves",
			ui.panelBall.activeSelf ? "B" : "-", ui.panelEffect.activeSelf ? "E" : "-",
			ui.panelGloves.activeSelf ? "G" : "-", ui.panelPlayer.activeSelf ? "P" : "-", string.Join(" ", Scenes.Playing()));
	}
}
