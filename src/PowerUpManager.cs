using System;
using System.Collections.Generic;
using DataTransfer;
using UnityEngine;

/// <summary>
/// Puts powers into slots. A power in a slot counts its uses, each its own event arriving on the
/// DataRouter, as far as its charges allow.
/// </summary>
public class PowerUpManager : MonoBehaviour, IDataObserver
{
	public List<PowerUpInfo> powerUps;

	private readonly Dictionary<SlotType, PowerUpInfo> _slots = new Dictionary<SlotType, PowerUpInfo>();
	private readonly Dictionary<SlotType, int> _uses = new Dictionary<SlotType, int>();
	private readonly Dictionary<SlotType, Action> _listeners = new Dictionary<SlotType, Action>();

	public void Init()
	{
		Dispose();
	}

	public void TutorialInit()
	{
		Init();
	}

	/// <summary>
	/// Only a power that is owned (with a balance) goes into the slot; otherwise it stays empty.
	/// </summary>
	public void SelectPower(string id, SlotType slot)
	{
		var info = powerUps.Find(p => p.id == id);
		Put(slot, info != null && info.balance > 0 ? info : null);
	}

	public void SelectFreePower(string id, SlotType slot)
	{
		Put(slot, powerUps.Find(p => p.id == id));
	}

	public PowerUpInfo GetPower(SlotType slot)
	{
		PowerUpInfo info;
		return _slots.TryGetValue(slot, out info) ? info : null;
	}

	public int SlotUsesCount(SlotType slot)
	{
		int uses;
		return _uses.TryGetValue(slot, out uses) ? uses : 0;
	}

	public bool TrySpendGood(string id)
	{
		var info = powerUps.Find(p => p.id == id);
		if (info == null || info.balance <= 0)
		{
			return false;
		}
		info.balance--;
		return true;
	}

	public void Dispose()
	{
		foreach (var slot in new List<SlotType>(_slots.Keys))
		{
			Put(slot, null);
		}
	}

	private void Put(SlotType slot, PowerUpInfo info)
	{
		Action listener;
		if (_listeners.TryGetValue(slot, out listener))
		{
			DataRouter.UnsubscribeFrom(_slots[slot].powerUpType, listener);
		}
		_slots.Remove(slot);
		_listeners.Remove(slot);
		_uses.Remove(slot);
		if (info == null)
		{
			return;
		}
		_slots[slot] = info;
		_uses[slot] = 0;
		listener = () => OnUse(slot);
		_listeners[slot] = listener;
		DataRouter.SubscribeTo(info.powerUpType, listener);
	}

	private void OnUse(SlotType slot)
	{
		if (_uses[slot] < _slots[slot].charges)
		{
			_uses[slot]++;
		}
	}
}
