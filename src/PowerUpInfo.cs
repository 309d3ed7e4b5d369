/*
 * Serializable settings of one power-up: its event type, playlist, UI skin, id, counter display,
 * duration, balance, cooldown, charges and single use, plus the DataTypes it listens to.
 */
using DataTransfer;
using System;
using UnityEngine;

[Serializable]
public class PowerUpInfo
{
    public DataType powerUpType;
    public PlaylistType playList;
    public ToggleUIObjects uiSkinType;
    public string id;

    public bool showCounters = true;

    public float duration = 1;
    public int balance = 1;
    public float cooldown = 1;
    public int charges = 1;
    public bool startFromCooldown;

    [Range(0, 1)]
    public float powerRatio = 1;
    public bool singleUse;
    public DataType[] listenEvents;

    public PowerUpInfo() { }
}
