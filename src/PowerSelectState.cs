/*
 * Lets the player pick a main power before a campaign run; the constructor does the work and
 * Initialize stays empty. If the temporarily equipped good does not exist, it points the camera at
 * the player, shows the power selection UI and waits for messages. Otherwise it equips that good
 * as a free power at once. Either way MainPowerInitialize adds the two traits, drops the
 * subscriptions and starts a CampaignRunState, while a purchase message switches to
 * PowerPurchaseState instead.
 */
using System;
using DataTransfer;
using Soomla.Levelup;
using UnityEngine;

public class PowerSelectState : LevelState, IDataObserver
{
	
	private Player _player;
	private CameraBehaviour _cameraBehaviour;
	

	public PowerSelectState(Player player, GameManager gameManager) : base(gameManager)
	{
		_player = player;
		_gameManager.ui.player = _player;
		_gameManager.powerUpManager.Init();
		_gameManager.ui.ToggleScreen(ToggleUIObjects.Game);
		_state = this;
		
		CheckEquippedGood();
	}

	private void CheckEquippedGood()
	{
		string good = GameRoot.Grow.Instance.GetTemporaryEquippedGoodID();
		if (!GameRoot.Grow.Instance.IsGoodExist(good))
		{
			_cameraBehaviour = Camera.main.GetComponent<CameraBehaviour>();
			_cameraBehaviour.SetTarget = _player.transform;
			DataRouter.SubscribeTo(DataType.PowerSelected, PowerSelected);
			DataRouter.SubscribeTo(DataType.PlayerInterract, PowerInitialize);
			DataRouter.SubscribeTo(DataType.PowerInitialized, PowerInitialize);
			DataRouter.SubscribeTo(DataType.PurchaseStart, OnStartPurchase);
			
			_gameManager.ui.powerUpSelection.groupTarget = _player.transform;
			
			_gameManager.ui.ShowPowerSelect();
		}
		else
		{
			PowerReinitialize();
		}	
	}

	private void OnStartPurchase()
	{
		Dispose();
		_state = new PowerPurchaseState(_gameManager, DataRouter.GetData<string>(DataType.PurchaseStart));
		_state.Initialize();
	}

	private void PowerSelected()
	{
		// Once a power is chosen, interact no longer confirms it and only the PowerInitialized
		// message does.
		DataRouter.UnsubscribeFrom(DataType.PlayerInterract, PowerInitialize);
		
	}

	private void PowerInitialize( )
	{
		string good = GameRoot.Grow.Instance.GetTemporaryEquippedGoodID();
		_gameManager.powerUpManager.SelectPower(good, SlotType.Main);
		MainPowerInitialize();
	}

	private void PowerReinitialize()
	{
		string good = GameRoot.Grow.Instance.GetTemporaryEquippedGoodID();
		// An existing good is equipped through SelectFreePower, whereas PowerInitialize uses
		// SelectPower.
		_gameManager.powerUpManager.SelectFreePower(good, SlotType.Main);
		MainPowerInitialize();
	}

	private void MainPowerInitialize()
	{
		_gameManager.ui.gameScreen.ToggleScreen(ToggleUIObjects.PowerUpsList);
		_gameManager.powerUpManager.SelectPower(_player.trait, SlotType.Trait);
		_gameManager.powerUpManager.SelectPower(_player.secondaryTrait, SlotType.TraitSecondary);
		Dispose();
		_state = new CampaignRunState(_gameManager, true);
		_state.Initialize();
	}
	
	

	public DataType StringToEnum(string name)
	{
		// Enum.Parse throws ArgumentException for a name that is not a DataType member.
		return (DataType) Enum.Parse(typeof(DataType), name);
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
		
		// Publishes the player position on every update while this state is current.
		DataRouter.SendData(DataType.CharacterPositionAnswer, _player.transform.position);
		return _state;
	}

	private void SendAnalytics(string powerName)
	{
		AnalyticsManager.SendEvent(DataType.PowerSelected.ToString(),
			new System.Collections.Generic.Dictionary<string, object>{{Prefs.POWER_ID, powerName}},
			false);
	}

	protected override void Dispose()
	{
		// Resumes time (timeScale 1) and resets the orthographic camera size to 5 on the way out.
		StopTime(false);
		DataRouter.UnsubscribeFrom(DataType.PowerSelected, PowerSelected);
		DataRouter.UnsubscribeFrom(DataType.PlayerInterract, PowerInitialize);
		DataRouter.UnsubscribeFrom(DataType.PowerInitialized, PowerInitialize);
		DataRouter.UnsubscribeFrom(DataType.PurchaseStart, OnStartPurchase);
		Camera.main.orthographicSize = 5f;
	}
}
