/*
 * Builds the level before play, all inside the constructor. It looks up the current world and
 * finds the scene's spawn points, instantiating the level prefab if there are none. It enables
 * only this world's pools, hands the points to the grid HUD, spawns and configures the player, and
 * sets up each enabled spawn manager. It then picks a tutorial or power-select state as the next
 * one, shows a hint, starts the level, activates the background and sends analytics.
 */
using System;
using DataTransfer;
using UnityEngine;
using System.Collections.Generic;
using Soomla.Levelup;
using Object = UnityEngine.Object;

/// <summary>
/// World info setup
/// 
/// Create player and sets position to start (or to spawn point)
/// Do a lot of things before gameplay starts
/// 
/// </summary>
public class PrebuildState : LevelState
{
    //Items
    private CustomCollection _spawnableCollectionWorld;
    /// <summary>
    /// Spawn manager objects keyed by spawn type; each entry's GameObject carries a SpawnManager.
    /// </summary>
    private CustomPrefabCollection _spawnManagersCollection;

    //Objects
    private Player _player;

    //Conditions
    private CustomItemType _currentWorld;

    protected int _chunkSize = 10;

    public PrebuildState(GameManager gameManager)
        : base(gameManager)
    {
        _gameManager = gameManager;

        // The world type is the key for pools, spawnable items and backgrounds below.
        _currentWorld = GameRoot.Level.GetCurrentWorldInfo().type;

        // The world's nested collection maps each spawn type to a CustomPrefabCollection of
        // spawnable prefabs.
        _spawnableCollectionWorld = _gameManager.spawnableCollection
            .GetItem<CustomCollection>(_currentWorld);

        _spawnManagersCollection = _gameManager.spawnManagersCollection;

        var allSpawnPoints = Object.FindObjectsOfType<SpawnPoint>();

        InitPools();

        // Must run before grid, player and manager setup, since it may replace the array with
        // points from a newly instantiated level.
        InitSpawnPoints(ref allSpawnPoints);

        InitGrid(allSpawnPoints);

        InitPlayer(allSpawnPoints);

        InitSpawnManagers(allSpawnPoints);

        _gameManager.player = _player;
        
        //Если туториал
        if (_gameManager.tutorialManager.CheckTutorial(GameRoot.Level.GetCurrentWorldInfo().index, GameRoot.Level.GetCurrentWorldInfo().GetCurrentLevelInfo().index))
        {
            // Either next state receives the newly configured player; UpdateState returns
            // whichever was chosen.
            _state = new TutorialRunState(_gameManager, _player);
        }
        else // иначе новый уровень
        {
            _state = new PowerSelectState(_player, _gameManager);
        }

        GameRoot.Hint.Show();

        GameRoot.Level.GetCurrentLevel().Start();

        InitBackGround();

        SendAnalyticsEvents();
    }

    private void InitPools()
    {
        for (int i = 0; i < _gameManager.poolsCollection.collection.Count; i++)
        {
            var item = _gameManager.poolsCollection.collection[i];

            // Exactly the current world's pools end up active; every other pool object is switched
            // off.
            if (item.type == _currentWorld)
                item.item.SetActive(true);
            else
                item.item.SetActive(false);
        }
    }

    private void InitBackGround()
    {
        _gameManager.backgroundManager = _gameManager.backgroundsCollection
            .GetItem<GameObject>(_currentWorld).GetComponent<BackgroundManager>();

        // The background object is activated before Init is called on its BackgroundManager.
        _gameManager.backgroundManager.gameObject.SetActive(true);

        _gameManager.backgroundManager.Init();
    }

    private void InitGrid(SpawnPoint[] allSpawnPoints)
    {
        _gameManager.gridHUD.spawnPoints = allSpawnPoints;

        _gameManager.gridHUD.InitGridPositions();
    }

    /// <summary>
    /// Passed by ref so the array found after instantiating the level replaces the caller's empty
    /// one.
    /// </summary>
    private void InitSpawnPoints(ref SpawnPoint[] allSpawnPoints)
    {
        //Если отсутствуют спавн поинты, то нужно создать уровень
        if (allSpawnPoints.Length == 0)
        {
            GameObject levelPrefab = GameRoot.Level.GetCurrentWorldInfo().GetCurrentLevelInfo().levelPrefab;
            Object.Instantiate(levelPrefab);

            allSpawnPoints = Object.FindObjectsOfType<SpawnPoint>();

        }
    }

    private void InitPlayer(SpawnPoint[] allSpawnPoints)
    {
        var player = Object.Instantiate(_gameManager.playerPrefab.gameObject);
        SetPlayerDeafultPosition(player, allSpawnPoints);
        // SetPlayerDeafultPosition only stores the position on the game manager; this line moves
        // the player there.
        player.transform.position = _gameManager.defaultSpawnPosition;
        _player = player.GetComponent<Player>();

        GameObject avatar = GameRoot.Equipable.GetGoodPrefab;
        _player.avatarPrefab = avatar;

        _player.runSpeed = GameRoot.Equipable.GetGoodInfo.speed;

        _player.SetHealth = GameRoot.Equipable.GetGoodInfo.health;

        _player.debuffInfluence = GameRoot.Equipable.GetGoodInfo.debufInfluence;

        _player.trait = GameRoot.Equipable.GetGoodInfo.trait;
        _player.secondaryTrait = GameRoot.Equipable.GetGoodInfo.secondaryTrait;

        // Initialize runs last, after the equipped good's avatar, speed, health, debuff influence
        // and traits are assigned.
        _player.Initialize();
    }

    private void SetPlayerDeafultPosition(GameObject playerObject, SpawnPoint[] allSpawnPoints)
    {
        // The game manager's spawnPoint is the fallback; the first spawn point of type Character
        // in the array overrides it.
        _gameManager.defaultSpawnPosition = _gameManager.spawnPoint.transform.position;
        for (int i = 0; i < allSpawnPoints.Length; i++)
        {
            var p = allSpawnPoints[i];
            if (p.type == CustomItemType.Character)
            {
                _gameManager.defaultSpawnPosition = p.transform.position;
                break;
            }
        }
    }

    private void InitSpawnManagers(SpawnPoint[] allSpawnPoints)
    {
        for (int i = 0; i < _spawnManagersCollection.Count(); i++)
        {
            var info = _spawnManagersCollection.collection[i];

            // Skips three cases: entries whose prefab slot is empty, managers whose object is
            // inactive, and types the current world has no prefabs for.
            if(_spawnManagersCollection.GetItem<GameObject>(info.type) == null)
                continue;

            var manager = _spawnManagersCollection.GetItem<GameObject>(info.type).GetComponent<SpawnManager>();

            if (!manager.gameObject.activeSelf)
                continue;

            if (!_spawnableCollectionWorld.ContainsItem<CustomPrefabCollection>(info.type))
                continue;

            //Если спавнер включен
            CustomPrefabCollection prefabCollection = _spawnableCollectionWorld
                .GetItem<CustomPrefabCollection>(info.type);

            // The first prefab in the world's list for this type becomes the manager's default.
            GameObject spawnPrefab = prefabCollection.GetItem<GameObject>(prefabCollection.collection[0].type);

            var spawnPoints = new List<Transform>();

            for (int j = 0; j < allSpawnPoints.Length; j++)
            {
                var point = allSpawnPoints[j];

                // Only points of the entry's type go to this manager; if 3 of 10 points have that
                // type, it gets those 3 transforms.
                if (point.type == info.type)
                    spawnPoints.Add(point.transform);
            }

            var points = spawnPoints.ToArray();

            // Dispose runs before the new references are assigned, and MainInitialize only after
            // all of them are set.
            manager.Dispose();
            manager.playerTransform = _player.transform;
            manager.spawnPoints = points;
            manager.gameCamera = Camera.main;
            manager.defaultSpawnPrefab = spawnPrefab;
            manager.spawnItems = prefabCollection.collection;

            manager.MainInitialize();
        }
    }

    public override void Initialize()
    {
    }

    public override void SwitchState()
    {
        base.SwitchState();
    }

    public override LevelState UpdateState(GameManager input)
    {
        return _state;
    }

    protected override void Dispose()
    {
    }

    /// <summary>
    /// Отправка событий для аналитики
    /// </summary>
    private void SendAnalyticsEvents()
    {
        var name = DataType.LevelStart.ToString();
        var parameters = new Dictionary<string, object> { { DataType.LevelSelect.ToString(), true } };
        // LevelStart is sent twice: first with a LevelSelect flag and true as the last argument,
        // then with the level name and equipped good's name and false.
        AnalyticsManager.SendEvent(name, parameters, true);

        name = DataType.LevelStart.ToString();
        parameters = new Dictionary<string, object>
            {
                { Prefs.LEVEL_ID, GameRoot.Level.GetCurrentLevel().Name},
                { Prefs.DOG_ID, GameRoot.Equipable.GetGoodInfo.name},
            };
        AnalyticsManager.SendEvent(name, parameters, false);
    }
}
