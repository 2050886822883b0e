// The scenes, built in code as Unity would load them: the objects, their components and the values
// that the inspector would hold. Prefabs are made with Engine.MakePrefab.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Program's actions and printed lines read the scene back through these static references,
	/// which Game and Store fill.
	/// </summary>
	public static GameObject glove;
	public static GameObject shadow;
	public static GameObject hud;
	public static SoundManager sound;
	public static MonoBehaviour spawner;
	public static StoreManager store;
	public static StoreUIManager storeUI;
	public static List<Product> products = new List<Product>();
	/// <summary>
	/// Sounds gives each of these fields its own AudioSource and Playing reads them back by name,
	/// so a field added to SoundManager shows up in both places.
	/// </summary>
	static readonly FieldInfo[] soundFields = typeof(SoundManager).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

	/// <summary>The arcade or endless game.</summary>
	public static void Game(GameMode mode)
	{
		// Set first, because Program's reset action reads the mode to choose which spawner class
		// to reset.
		DataManager.mode = mode;
		// The MainCamera tag is what lets Camera.main, and through it AutoAdjust, find this
		// camera.
		GameObject cam = Make("Main Camera", "MainCamera", new Vector3(0f, 1.3f, -4f));
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraManager>();
		cam.AddComponent<AutoAdjust>();
		glove = Make("Gloves", "Gloves", new Vector3(0f, 1.3f, -1.2f));
		glove.AddComponent<BoxCollider>();
		glove.AddComponent<GlovesMove>();
		glove.AddComponent<GlovesRotate>();
		GameObject hitEffect = Prefab("HitEffect", "Effect");
		hitEffect.AddComponent<AutoDestroy>().lifeTime = 0.5f;
		glove.AddComponent<GlovesHit>().hitEffect = hitEffect;
		// A trigger sphere tagged GoalHolder, made as a child of the glove at the glove's
		// position.
		Make("Holder", "GoalHolder", glove.transform.position, glove).AddComponent<SphereCollider>().isTrigger = true;
		// Placed on the ground (y 0) at the glove's z of -1.2.
		shadow = Make("GloveShadow", "Untagged", new Vector3(0f, 0f, -1.2f));
		shadow.AddComponent<Renderer>();
		shadow.AddComponent<GloveShadow>();
		// Hit chooses the message from isTrigger, so these flags decide what a hit sends: Goal and
		// Out get OnTriggerEnter, while the solid Goalpost gets OnCollisionEnter.
		Make("Goal", "Goal", new Vector3(0f, 1.2f, 0.5f)).AddComponent<BoxCollider>().isTrigger = true;
		Make("Goalpost", "Goalpost", new Vector3(3.66f, 1.2f, 0f)).AddComponent<BoxCollider>();
		Make("Out", "Out", new Vector3(0f, 1.2f, 1f)).AddComponent<BoxCollider>().isTrigger = true;
		hud = Make("HUD", "Untagged", Vector3.zero);
		hud.AddComponent<Display>();
		Sounds();
		Make("TouchManager", "Untagged", Vector3.zero).AddComponent<TouchManager>();
		Make("GameManager", "Untagged", Vector3.zero).AddComponent<GameManager>();

		GameObject hint = Prefab("HintPoint", "HintPoint");
		hint.AddComponent<Renderer>();
		hint.AddComponent<HintPoint>();
		GameObject obj = Make("SoccerManager", "Untagged", Vector3.zero);
		// The cast gives both branches of the conditional the same type, MonoBehaviour.
		spawner = mode == GameMode.Arcade ? obj.AddComponent<SoccerManagerArcade>() : (MonoBehaviour)obj.AddComponent<SoccerManagerEndless>();
		// Set writes fields by name and skips any that the chosen spawner lacks, so one list
		// serves both spawner classes.
		Set("spawnPoint", Make("SpawnPoint", "Untagged", new Vector3(0f, 0.11f, 11f)).transform);
		// One prefab per BallModel value, so an index matches the enum: soccers[2] is the prefab
		// for Golden.
		Set("soccers", Each<BallModel>(i => Ball<Soccer>("Ball" + i, hint)));
		Set("effects", Effects());
		// The spawner's extra balls all share the hint point prefab with the regular balls.
		Set("soccerLife", Ball<SoccerAddLife>("LifeBall", hint));
		Set("soccerShoe", Ball<SoccerShoe>("Shoe", hint));
		Set("soccerStatic", Ball<Soccer>("StaticBall", hint));
		Set("players", Each<Players>(Kicker));
	}

	/// <summary>The store, on the ball tab.</summary>
	public static void Store()
	{
		Sounds();
		GameObject buy = Make("BuyButton", "Untagged", Vector3.zero);
		buy.AddComponent<BuyButton>();
		GameObject price = Make("PriceLabel", "Untagged", Vector3.zero);
		price.AddComponent<PriceDisplay>().label = price.AddComponent<UILabel>();
		store = Make("StoreManager", "Untagged", Vector3.zero).AddComponent<StoreManager>();
		store.buyButton = buy;
		store.priceLabel = price;
		store.introduction = Make("Introduction", "Untagged", Vector3.zero).AddComponent<UILabel>();
		// Store balls get no hint point (null).
		store.soccers = Each<BallModel>(i => Ball<Soccer>("Ball" + i, null));
		store.effects = Effects();
		store.gloves = Each<Gloves>(i => Glove("Glove" + i));
		store.players = Each<Players>(Kicker);

		// Cleared so that products holds only this store's items, which Program's select action
		// searches.
		products.Clear();
		storeUI = Make("StoreUI", "Untagged", Vector3.zero).AddComponent<StoreUIManager>();
		// The tab sprites start with the ball tab selected, which StoreLine prints as tab=ball.
		storeUI.itemSoccerBG = Make("TabBall", "Untagged", Vector3.zero).AddComponent<UISprite>();
		storeUI.itemSoccerBG.spriteName = "Itemtype_Selected";
		storeUI.itemGlovesBG = Make("TabGloves", "Untagged", Vector3.zero).AddComponent<UISprite>();
		storeUI.itemGlovesBG.spriteName = "Itemtype_Deselected";
		// The ball and effect panels start shown and the gloves and player panels hidden.
		storeUI.panelBall = Panel("PanelBall", ProductKind.Model, typeof(BallModel), true);
		storeUI.panelEffect = Panel("PanelEffect", ProductKind.Effect, typeof(BallEffect), true);
		storeUI.panelGloves = Panel("PanelGloves", ProductKind.Glove, typeof(Gloves), false);
		storeUI.panelPlayer = Panel("PanelPlayer", ProductKind.Player, typeof(Players), false);
		storeUI.maxLife = Make("MaxLife", "Untagged", Vector3.zero).AddComponent<UILabel>();
		storeUI.lives = Make("Lives", "Untagged", Vector3.zero).AddComponent<UILabel>();
		// An array of one label; StoreLine prints coins[0].
		storeUI.coins = new[] { Make("Coins", "Untagged", Vector3.zero).AddComponent<UILabel>() };
		storeUI.totalCoins = Make("TotalCoins", "Untagged", Vector3.zero).AddComponent<UILabel>();
	}

	/// <summary>The ball meets the collider tagged tag, as Unity's physics would report it: a
	/// trigger gets OnTriggerEnter, a solid collider OnCollisionEnter on both sides.</summary>
	public static void Hit(Soccer ball, string tag)
	{
		// Needs an object with that tag that has a Collider. In the game scene these are Gloves,
		// GoalHolder, Goal, Goalpost and Out.
		Collider other = GameObject.FindGameObjectWithTag(tag).GetComponent<Collider>();
		Vector3 point = ball.transform.position;
		if (other.isTrigger)
		{
			ball.gameObject.SendMessage("OnTriggerEnter", other);
			other.gameObject.SendMessage("OnTriggerEnter", ball.collider);
		}
		else
		{
			// For a solid collider, both sides get a Collision whose single contact point is the
			// ball's position.
			ball.gameObject.SendMessage("OnCollisionEnter", new Collision(other, point));
			other.gameObject.SendMessage("OnCollisionEnter", new Collision(ball.collider, point));
		}
	}

	/// <summary>The live balls, oldest first.</summary>
	public static List<Soccer> Balls()
	{
		List<Soccer> balls = new List<Soccer>();
		// Each object tagged Soccer is the child that Ball makes, so GetComponent finds the Soccer
		// or subclass placed on it.
		foreach (GameObject obj in GameObject.FindGameObjectsWithTag("Soccer"))
		{
			balls.Add(obj.GetComponent<Soccer>());
		}
		return balls;
	}

	/// <summary>The texts that the HUD shows.</summary>
	public static List<string> Hud()
	{
		List<string> texts = new List<string>();
		// Only active labels are listed, so messages that Display has hidden after their time drop
		// out.
		foreach (UILabel label in hud.GetComponentsInChildren<UILabel>())
		{
			if (label.gameObject.activeSelf)
			{
				texts.Add(label.text);
			}
		}
		return texts;
	}

	/// <summary>The names of the SoundManager's sources that are playing.</summary>
	public static List<string> Playing()
	{
		List<string> names = new List<string>();
		foreach (FieldInfo field in soundFields)
		{
			// The names come in the order of soundFields; one shows while Engine.time is below the
			// end that Play set.
			if (((AudioSource)field.GetValue(sound)).isPlaying)
			{
				names.Add(field.Name);
			}
		}
		return names;
	}

	/// <summary>The store's preview object in that field (currentSoccer, currentEffect,
	/// currentGloves or currentPlayers).</summary>
	public static GameObject Preview(string field)
	{
		// Reads a private static field of StoreManager; an unknown name makes GetField give null,
		// and the call then throws.
		return (GameObject)typeof(StoreManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
	}

	static GameObject Make(string name, string tag, Vector3 position, GameObject parent = null)
	{
		GameObject obj = new GameObject(name) { tag = tag };
		if (parent != null)
		{
			// Parenting comes before the position, which is always set as a world position.
			obj.transform.parent = parent.transform;
		}
		obj.transform.position = position;
		return obj;
	}

	static GameObject Prefab(string name, string tag)
	{
		GameObject obj = Make(name, tag, Vector3.zero);
		Engine.MakePrefab(obj);
		return obj;
	}

	static void Set(string field, object value)
	{
		// GetField with no flags finds only public fields.
		FieldInfo info = spawner.GetType().GetField(field);
		if (info != null)
		{
			info.SetValue(spawner, value);
		}
	}

	static GameObject[] Each<E>(Func<int, GameObject> make)
	{
		// The length is the number of enum values: BallModel has three, so make runs for 0, 1 and
		// 2.
		GameObject[] all = new GameObject[Enum.GetValues(typeof(E)).Length];
		for (int i = 0; i < all.Length; i++)
		{
			all[i] = make(i);
		}
		return all;
	}

	static void Sounds()
	{
		GameObject obj = Make("SoundManager", "Untagged", Vector3.zero);
		sound = obj.AddComponent<SoundManager>();
		foreach (FieldInfo field in soundFields)
		{
			// Every source sits on the one SoundManager object and gets a one second clip named
			// after its field, so a sound played stays in Playing for one second of engine time.
			AudioSource source = obj.AddComponent<AudioSource>();
			source.clip = new AudioClip(field.Name, 1f);
			field.SetValue(sound, source);
		}
	}

	/// <summary>A root with one child that holds the ball.</summary>
	static GameObject Ball<T>(string name, GameObject hint) where T : Soccer, new()
	{
		// The root stays untagged while its child carries the Soccer tag, so Balls finds only the
		// child, which holds the ball's components.
		GameObject root = Make(name, "Untagged", Vector3.zero);
		GameObject ball = Make("Soccer", "Soccer", Vector3.zero, root);
		ball.AddComponent<T>().hintPoint = hint;
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<SphereCollider>();
		ball.AddComponent<ConstantForce>();
		ball.AddComponent<Renderer>();
		// The whole root, with its child, becomes the prefab.
		Engine.MakePrefab(root);
		return root;
	}

	/// <summary>Slot 0 is no effect; the others follow the ball and fade.</summary>
	static GameObject[] Effects()
	{
		return Each<BallEffect>(i =>
		{
			if (i == 0)
			{
				// BallEffect.None gets no prefab.
				return null;
			}
			GameObject effect = Prefab("Effect" + i, "Effect");
			effect.AddComponent<ConstrainSimple>();
			effect.AddComponent<AutoDestroy>().lifeTime = 4f;
			effect.AddComponent<Renderer>();
			// Even slots fade as particles through "_TintColor" and odd ones fade through
			// "_Color": Fire (1) gets FadeInOut and Stars (2) gets FadeInOutParticle.
			if (i % 2 == 0)
			{
				effect.AddComponent<FadeInOutParticle>();
			}
			else
			{
				effect.AddComponent<FadeInOut>();
			}
			return effect;
		});
	}

	static GameObject Kicker(int index)
	{
		GameObject kicker = Make("Kicker" + index, "Untagged", Vector3.zero);
		kicker.AddComponent<Animator>();
		// Each kicker removes itself three seconds after it starts.
		kicker.AddComponent<AutoDestroy>().lifeTime = 3f;
		Make("Body", "Untagged", new Vector3(0f, 0.9f, 0f), kicker).AddComponent<BoxCollider>();
		GameObject foot = Make("Foot", "Untagged", new Vector3(0.2f, 0.1f, 0f), kicker);
		foot.AddComponent<SphereCollider>();
		foot.AddComponent<Renderer>();
		Engine.MakePrefab(kicker);
		return kicker;
	}

	static GameObject Glove(string name)
	{
		// The object is made a prefab first, then given its components.
		GameObject obj = Prefab(name, "Untagged");
		obj.AddComponent<BoxCollider>();
		obj.AddComponent<Renderer>();
		obj.AddComponent<GlovesRotate>();
		return obj;
	}

	/// <summary>A panel with an item for each value of the enum, priced 100 a step from a free
	/// first one.</summary>
	static GameObject Panel(string name, ProductKind kind, Type values, bool shown)
	{
		GameObject panel = Make(name, "Untagged", Vector3.zero);
		panel.SetActive(shown);
		string[] names = Enum.GetNames(values);
		for (int i = 0; i < names.Length; i++)
		{
			// Items are named kind and value, such as "Model Golden". The price is i*100: Classic
			// costs 0 and so counts as bought through Product.Bought, Street costs 100 and Golden
			// 200. The introduction reads "Golden Model".
			Product product = Make(kind + " " + names[i], "Untagged", Vector3.zero, panel).AddComponent<Product>();
			product.kind = kind;
			product.kindIndex = i;
			product.price = i * 100;
			product.introduction = names[i] + " " + kind;
			products.Add(product);
		}
		return panel;
	}
}
