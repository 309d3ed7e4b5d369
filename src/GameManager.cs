using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The level's flow: starts in IntroState and advances the state every frame.
/// </summary>
public class GameManager : MonoBehaviour
{
	public UIManager ui;
	public CustomPrefabCollection spawnManagersCollection;
	public CustomCollection spawnableCollection;
	public CustomPrefabCollection poolsCollection;
	public CustomPrefabCollection backgroundsCollection;
	public Player player;
	public Player playerPrefab;
	public bool checkPointReached;
	public Vector3 defaultSpawnPosition;
	public Transform spawnPoint;
	public CameraBehaviour gameCamera;
	public BackgroundManager backgroundManager;
	public PowerUpManager powerUpManager;
	public GridHUD gridHUD;
	public Tutorialmanager tutorialManager;

	private LevelState _state;

	public LevelState State
	{
		get { return _state; }
	}

	void Start()
	{
		ScoreManager.Reset();
		_state = new IntroState(this);
	}

	void Update()
	{
		_state = _state.UpdateState(this);
	}

	/// <summary>
	/// Reloads the level scene, which starts the level again from IntroState.
	/// </summary>
	public void Restart()
	{
		SceneManager.LoadScene(SceneManager.GetSceneAt(0).buildIndex, LoadSceneMode.Single);
	}

	public void Quit()
	{
		_state = new EmptyState(this);
	}
}
