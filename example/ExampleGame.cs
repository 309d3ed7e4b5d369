/*
 * Builds a playable level without scene files. The constructor resets the static engine, router,
 * pool and analytics state, fills GameRoot with managers for one forest world of three levels,
 * registers BuildLevelScene as the builder for scene index 1, and loads that scene.
 * BuildLevelScene creates inactive prefab templates, the camera, item collections, checkpoints, a
 * tutorial and a GameManager whose UI comes from BuildUI. Run reads one text command, which can
 * advance frames, tap a button, send on the DataRouter, pick up coins or kill the player. It then
 * answers with Status, a line made from the followed state chain, the active screens, the level,
 * the player's position, the coins and the nonzero scores.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DataTransfer;
using GameAnalyticsSDK.Setup;
using PathologicalGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

/// <summary>
/// Does the engine's part: GameRoot's data, the level scene that a scene file would hold, built in
/// code, and the commands (frames, taps on buttons, what game objects send, pick-ups, hits).
/// </summary>
public class ExampleGame
{
	public const string FirstLevel = "forest_1";
	public const string FirstDog = "rex";
	private const int LevelScene = 1;
	/// <summary>
	/// The length of this array sets the level count (three). Each entry sets how many coin spawn
	/// points that level gets: forest_1 gets 5 and forest_3 gets 3.
	/// </summary>
	private static readonly int[] CoinsPerLevel = { 5, 4, 3 };

	private readonly List<WorldInfo> _worlds;
	private readonly List<GoodInfo> _goods;
	private readonly List<PowerUpInfo> _powerUps;

	public ExampleGame(string levelId, string dogId)
	{
		// The shared static state is cleared first, so handlers, stored values and pools left by
		// an earlier game do not carry over into this one.
		Engine.Reset();
		DataRouter.Reset();
		PoolManager.Pools.Clear();
		AnalyticsService.events.Clear();
		var levels = new List<LevelInfo>();
		for (int i = 0; i < CoinsPerLevel.Length; i++)
		{
			// Ids are "forest_" + (i + 1), so i = 0 gives "forest_1", which matches FirstLevel.
			levels.Add(new LevelInfo { id = "forest_" + (i + 1), name = "Forest " + (i + 1), index = i });
		}
		_worlds = new List<WorldInfo> { new WorldInfo { id = "forest", name = "Forest", index = 0, type = CustomItemType.Forest, levels = levels } };
		// There are two dogs with stats and traits and two powers. Each good's name is also the
		// name of the prefab that BuildLevelScene makes for it.
		_goods = new List<GoodInfo>
		{
			new GoodInfo { id = "rex", name = "Rex", speed = 5, health = 1, debufInfluence = 0.5f, trait = Config.HUSTLER_TRAIT, secondaryTrait = "Sprint" },
			new GoodInfo { id = "scout", name = "Scout", speed = 4, health = 2, debufInfluence = 0.2f, trait = Config.EXPERIENCED_EXPLORER_TRAIT, secondaryTrait = "Sprint" },
			new GoodInfo { id = "Magnet", name = "Magnet" },
			new GoodInfo { id = "Shield", name = "Shield" }
		};
		// Shield's balance of 0 means PowerUpManager.SelectPower leaves its slot empty; only
		// SelectFreePower puts it in. Magnet's 3 charges cap how many of its uses are counted.
		_powerUps = new List<PowerUpInfo>
		{
			new PowerUpInfo { id = "Magnet", powerUpType = DataType.Magnet, charges = 3 },
			new PowerUpInfo { id = "Shield", powerUpType = DataType.Shield, balance = 0 },
			new PowerUpInfo { id = "Sprint", powerUpType = DataType.Sprint },
			new PowerUpInfo { id = Config.HUSTLER_TRAIT, powerUpType = DataType.Hustler },
			new PowerUpInfo { id = Config.EXPERIENCED_EXPLORER_TRAIT, powerUpType = DataType.ExpiriencedExplorer }
		};
		// The LevelManager constructor starts on worlds[0]. SelectLevel with an id that no world
		// holds leaves that choice unchanged.
		GameRoot.Level = new LevelManager(_worlds);
		GameRoot.Level.SelectLevel(levelId);
		GameRoot.Music = new MusicManager();
		// One GoodsManager serves both roles. Its constructor subscribes to PowerSelected, so it
		// has to run after DataRouter.Reset above, or the subscription would be cleared.
		GameRoot.Equipable = GameRoot.Grow = new GoodsManager(_goods, dogId);
		GameRoot.Hint = new HintManager();
		GameRoot.Storage = new StorageManager();
		// The builder is registered under the index before that index is loaded.
		SceneManager.builders[LevelScene] = BuildLevelScene;
		SceneManager.LoadScene(LevelScene, LoadSceneMode.Single);
	}

	public GameManager GameManager
	{
		// Takes the first GameManager found. An empty result makes the [0] index throw.
		get { return Object.FindObjectsOfType<GameManager>()[0]; }
	}

	public bool HasQuit
	{
		// GameManager.Quit installs an EmptyState, which the State chain then ends on.
		get { return State is EmptyState; }
	}

	/// <summary>
	/// The state that the next frame goes on with: a handler may already have handed on.
	/// </summary>
	public LevelState State
	{
		get
		{
			// A state that hands on stores its successor in LevelState's private _state and only
			// returns it from UpdateState on the next frame. This reads that field by reflection.
			// The loop stops at a state whose _state is itself. A null successor yields null,
			// which Status prints as "-".
			var stateField = typeof(LevelState).GetField("_state", BindingFlags.Instance | BindingFlags.NonPublic);
			LevelState state = GameManager.State, next;
			while (state != null && (next = (LevelState)stateField.GetValue(state)) != state)
			{
				state = next;
			}
			return state;
		}
	}

	public CoinManager Coins
	{
		// The coin spawner is the object registered under Coin in spawnManagersCollection, which
		// is the CoinManager object that BuildLevelScene passes to Collection.
		get { return GameManager.spawnManagersCollection.GetItem<GameObject>(CustomItemType.Coin).GetComponent<CoinManager>(); }
	}

	/// <summary>
	/// Runs one command and answers the status line.
	/// </summary>
	public string Run(string command)
	{
		// Splits on single spaces: word 0 is the command, word 1 a count or a DataType name, and
		// word 2 an optional value. For example, "click PowerInitialized false" taps the false
		// button.
		var words = command.Trim().Split(' ');
		string value = words.Length > 2 ? words[2] : null;
		switch (words[0])
		{
			case "frames":
				// The count is parsed again on each pass. The loop stops early once the game has
				// quit, so "frames 100" can run fewer frames.
				for (int i = 0; i < int.Parse(words[1]) && !HasQuit; i++)
				{
					Engine.Frame();
				}
				break;
			case "click":
				// Any value other than "false", including no value, taps the true button.
				Click(Parse(words[1]), value != "false");
				break;
			case "send":
				Send(Parse(words[1]), value);
				break;
			case "collect":
				// Deactivates up to N coin clones. CoinManager counts inactive spawned coins as
				// collected, so "collect 2" raises the coin count by up to two.
				foreach (var coin in Object.FindObjectsOfType<Transform>().Where(t => t.name == "Coin(Clone)").Take(int.Parse(words[1])))
				{
					coin.gameObject.SetActive(false);
				}
				break;
			case "hit":
				// Setting health to 0 raises DeathEvent if it has a subscriber, and
				// CampaignRunState then hands on to FailState.
				GameManager.player.SetHealth = 0;
				break;
			default:
				// An unknown command returns this message without a status line.
				return "unknown command: " + command;
		}
		return Status();
	}

	/// <summary>
	/// A tap on a shown button of that type; buttons of scenes not built here (tutorial, card
	/// mini-game) are made for the tap.
	/// </summary>
	private static void Click(DataType type, bool value)
	{
		// Finds a button by both its type and its bool. When none is found, a temporary one is
		// made with those values.
		var button = Object.FindObjectsOfType<DataSenderBool>().FirstOrDefault(b => b.dataType == type && b.data == value);
		bool made = button == null;
		if (made)
		{
			button = new GameObject("Button").AddComponent<DataSenderBool>();
			button.dataType = type;
			button.data = value;
		}
		// OnClick is delivered by SendMessage to the button's components.
		button.gameObject.SendMessage("OnClick");
		if (made)
		{
			// Only the temporary button is destroyed; a found button stays in the scene.
			Object.Destroy(button.gameObject);
		}
	}

	private static void Send(DataType type, string value)
	{
		// With no value, true is sent. Three comma-separated parts are parsed in invariant culture
		// into a Vector3: "send SavePosition 20,1,0" stores (20, 1, 0) for
		// CampaignRunState.SaveProgress. Any other value is sent as a string, for example "send
		// PowerSelected Magnet".
		var xyz = value == null ? null : value.Split(',');
		if (value == null)
		{
			DataRouter.SendData(type, true);
		}
		else if (xyz.Length == 3)
		{
			var p = xyz.Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
			DataRouter.SendData(type, new Vector3(p[0], p[1], p[2]));
		}
		else
		{
			DataRouter.SendData(type, value);
		}
	}

	private static DataType Parse(string type)
	{
		// Enum.Parse is case-sensitive and throws on a name that DataType does not have.
		return (DataType)Enum.Parse(typeof(DataType), type);
	}

	public string Status()
	{
		var gm = GameManager;
		var state = State;
		var coins = Coins;
		// Active screens from both UI lists are taken in list order and joined with "/", for
		// example "Game/PowerSelect".
		var screens = gm.ui.screens.Concat(gm.ui.gameScreen.screens).Where(s => s.activeInHierarchy).Select(s => s.name);
		// Only nonzero scores are listed, each as "Type:value".
		var scores = Enum.GetValues(typeof(ScoreType)).Cast<ScoreType>()
			.Where(t => ScoreManager.GetCurrentScoreByType(t) != 0)
			.Select(t => t + ":" + ScoreManager.GetCurrentScoreByType(t));
		// The player's position is shown as "-" while no player object exists.
		return "state=" + (state == null ? "-" : state.GetType().Name)
			+ " screen=" + string.Join("/", screens)
			+ " level=" + GameRoot.Level.GetCurrentLevel().ID
			+ " player=" + (gm.player ? gm.player.transform.position.ToString() : "-")
			+ " coins=" + coins.CollectedCoins() + "/" + coins.TotalCoins
			+ " scores={" + string.Join(",", scores) + "}";
	}

	private void BuildLevelScene()
	{
		// The parent is inactive, so every template under it stays inactive and only serves for
		// instantiation.
		var prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		Func<string, GameObject> prefab = name => Child(prefabs, name);
		for (int i = 0; i < CoinsPerLevel.Length; i++)
		{
			var level = prefab("Level" + (i + 1));
			// The player start is at (0, 1). Coin points sit at x = 5 + 4c, y = 2, so level 1's
			// five coins are at x 5, 9, 13, 17 and 21.
			Child(level, "PlayerStart", 0, 1).AddComponent<SpawnPoint>().type = CustomItemType.Character;
			for (int c = 0; c < CoinsPerLevel[i]; c++)
			{
				Child(level, "CoinPoint", 5 + 4 * c, 2).AddComponent<SpawnPoint>().type = CustomItemType.Coin;
			}
			// Each level prefab is tied to its LevelInfo by the shared index i.
			_worlds[0].levels[i].levelPrefab = level;
		}
		foreach (var good in _goods)
		{
			good.prefab = prefab(good.name);
		}
		var coinPrefab = prefab("Coin");

		var camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		var cameraBehaviour = camera.AddComponent<CameraBehaviour>();
		new GameObject("VisualEffects").AddComponent<SpawnPool>().poolName = PoolName.VISUAL_EFFECTS;

		var background = new GameObject("ForestBackground");
		background.SetActive(false);
		background.AddComponent<BackgroundManager>().tilePrefab = prefab("BackgroundTile");
		var coinManager = new GameObject("CoinManager");
		coinManager.AddComponent<CoinManager>();

		var collections = new GameObject("Collections");
		var spawnable = collections.AddComponent<CustomCollection>();
		// The collections nest: Forest maps to ForestItems, whose Coin entry maps to ForestCoins,
		// whose Coin entry maps to the coin prefab.
		var world = Child(collections, "ForestItems").AddComponent<CustomCollection>();
		var coins = Child(collections, "ForestCoins").AddComponent<CustomPrefabCollection>();
		coins.collection = new List<PrefabItemInfo> { new PrefabItemInfo { type = CustomItemType.Coin, item = coinPrefab } };
		world.collection = new List<CustomItemInfo> { new CustomItemInfo { type = CustomItemType.Coin, item = coins } };
		spawnable.collection = new List<CustomItemInfo> { new CustomItemInfo { type = CustomItemType.Forest, item = world } };

		var checkpoints = new List<GameObject>();
		// Two inactive checkpoints are placed at x 10 and 20, y 1. They appear once
		// CheckpointBehaviour.Enable activates them.
		for (int i = 0; i < 2; i++)
		{
			var checkpoint = new GameObject("Checkpoint" + (i + 1));
			checkpoint.transform.position = new Vector3(10 + 10 * i, 1, 0);
			checkpoint.AddComponent<CheckpointBehaviour>();
			checkpoint.SetActive(false);
			checkpoints.Add(checkpoint);
		}
		// The tutorial targets world 0, level index 1 (forest_2). Each objective starts at one of
		// the checkpoints and names its power.
		var tutorial = new Tutorial
		{
			worldIndex = 0,
			levelIndex = 1,
			preSelectedPower = true,
			objectives = new List<TutorialObjective>
			{
				new TutorialObjective { type = "jump", startCheckpoint = checkpoints[0], powerType = "Sprint" },
				new TutorialObjective { type = "magnet", startCheckpoint = checkpoints[1], powerType = "Magnet" }
			}
		};

		var manager = new GameObject("GameManager");
		var gm = manager.AddComponent<GameManager>();
		gm.ui = BuildUI();
		// The Coin entry here is the one that the Coins property and CampaignRunState.SaveProgress
		// read.
		gm.spawnManagersCollection = Collection(manager, CustomItemType.Coin, coinManager);
		gm.spawnableCollection = spawnable;
		gm.poolsCollection = Collection(manager, CustomItemType.Forest, new GameObject("ForestPool"));
		// The pools collection holds a Forest pool and a Desert pool.
		gm.poolsCollection.collection.Add(new PrefabItemInfo { type = CustomItemType.Desert, item = new GameObject("DesertPool") });
		gm.backgroundsCollection = Collection(manager, CustomItemType.Forest, background);
		gm.playerPrefab = prefab("Player").AddComponent<Player>();
		gm.spawnPoint = new GameObject("SpawnPoint").transform;
		gm.gameCamera = cameraBehaviour;
		gm.powerUpManager = manager.AddComponent<PowerUpManager>();
		gm.powerUpManager.powerUps = _powerUps;
		gm.gridHUD = new GameObject("GridHUD").AddComponent<GridHUD>();
		gm.gridHUD.chunkPrefab = prefab("Chunk");
		gm.tutorialManager = manager.AddComponent<Tutorialmanager>();
		gm.tutorialManager.tutorials = new List<Tutorial> { tutorial };
	}

	private static UIManager BuildUI()
	{
		var root = new GameObject("UI");
		var ui = root.AddComponent<UIManager>();
		var game = Screen(root, ToggleUIObjects.Game, DataType.PlayerInterract);
		ui.gameScreen = game.AddComponent<GameScreen>();
		var powerSelect = Screen(game, ToggleUIObjects.PowerSelect, DataType.PowerInitialized);
		ui.powerUpSelection = powerSelect.AddComponent<PowerUpSelection>();
		ui.gameScreen.screens = new List<GameObject>
		{
			powerSelect,
			Screen(game, ToggleUIObjects.PowerUpsList, DataType.Magnet, DataType.Shield),
			Screen(game, ToggleUIObjects.PurchaseConfirmation, DataType.PurchaseAccepted, DataType.PurchaseDeclined)
		};
		var dashboard = Screen(root, ToggleUIObjects.Dashboard, DataType.GoToNextLevel, DataType.PlayerInterract);
		ui.dashboard = dashboard.AddComponent<DashboardUI>();
		ui.dashboard.coins = Child(dashboard, "CoinsIcon");
		ui.dashboard.rare = Child(dashboard, "RareIcon");
		ui.dashboard.powerup = Child(dashboard, "PowerUpIcon");
		ui.dashboard.revive = Child(dashboard, "ReviveIcon");
		ui.dashboard.bonusGroup = Child(dashboard, "BonusGroup");
		ui.dashboard.bonusGroup.SetActive(false);
		ui.dashboard.coinsCollected = Child(dashboard, "Collected").AddComponent<UILabel>();
		ui.dashboard.coinsLimit = Child(dashboard, "Limit").AddComponent<UILabel>();
		ui.dashboard.bonusCounter = Child(ui.dashboard.bonusGroup, "BonusCounter").AddComponent<UILabel>();
		ui.screens = new List<GameObject>
		{
			game,
			dashboard,
			Screen(root, ToggleUIObjects.GameOver, DataType.PlayerInterract),
			Screen(root, ToggleUIObjects.GameOverRevive, DataType.PlayerRevived),
			Screen(root, ToggleUIObjects.CardMinigameScreen),
			Screen(root, ToggleUIObjects.Empty)
		};
		// This runs after ui.screens is filled, so the Empty screen that it names is in the list.
		ui.ToggleScreen(ToggleUIObjects.Empty);
		return ui;
	}

	/// <summary>
	/// A screen, hidden, with a DataSenderBool button for each type.
	/// </summary>
	private static GameObject Screen(GameObject parent, ToggleUIObjects name, params DataType[] buttons)
	{
		// The screen takes the enum member's name, and each button is named "<type>Button", for
		// example "MagnetButton".
		var screen = Child(parent, name.ToString());
		screen.SetActive(false);
		foreach (var type in buttons)
		{
			Child(screen, type + "Button").AddComponent<DataSenderBool>().dataType = type;
		}
		return screen;
	}

	private static CustomPrefabCollection Collection(GameObject owner, CustomItemType type, GameObject item)
	{
		// The child is named after the type, for example "CoinCollection", and holds a single
		// entry mapping that type to the item.
		var collection = Child(owner, type + "Collection").AddComponent<CustomPrefabCollection>();
		collection.collection = new List<PrefabItemInfo> { new PrefabItemInfo { type = type, item = item } };
		return collection;
	}

	private static GameObject Child(GameObject parent, string name, float x = 0, float y = 0)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		// The position is set in world coordinates after parenting.
		child.transform.position = new Vector3(x, y, 0);
		return child;
	}
}
