using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads one of the example's scenes on a fresh engine, after setting the game's static state.
/// </summary>
static class Play
{
	public static void Scene(string name, params (string key, int value)[] saved)
	{
		Engine.Reset(Path.GetTempFileName());
		foreach (var pair in saved)
		{
			PlayerPrefs.SetInt(pair.key, pair.value);
		}
		DataManager.Load();
		Combo.Reset();
		SoccerManagerArcade.Reset();
		SoccerManagerEndless.Reset();
		StoreManager.state = StoreState.Soccer;
		if (name == "store")
		{
			Scenes.Store();
		}
		else
		{
			Scenes.Game(name == "arcade" ? GameMode.Arcade : GameMode.Endless);
		}
		Engine.Run(Engine.FrameTime);
	}

	/// <summary>The newest live ball.</summary>
	public static Soccer Ball
	{
		get { return Scenes.Balls().LastOrDefault(); }
	}

	/// <summary>Runs until the newest ball has been kicked, and returns it.</summary>
	public static Soccer Kicked()
	{
		Soccer ball = Ball;
		Engine.Run(0.76f);
		return ball;
	}

	/// <summary>Spawns a copy of the spawner's prefab in that field and runs one frame.</summary>
	public static Soccer Spawn(string field)
	{
		GameObject prefab = (GameObject)Scenes.spawner.GetType().GetField(field).GetValue(Scenes.spawner);
		GameObject obj = (GameObject)Object.Instantiate(prefab, new Vector3(0f, 0.11f, 11f), Quaternion.identity);
		Engine.Run(Engine.FrameTime);
		return obj.GetComponentInChildren<Soccer>();
	}

	public static void Click(ProductKind kind, int index)
	{
		Scenes.products.Find(p => p.kind == kind && p.kindIndex == index).gameObject.SendMessage("OnClick");
		Engine.Run(Engine.FrameTime);
	}
}
