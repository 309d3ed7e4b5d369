/*
 * Abstract base for damage senders, with success and failure events and a pooled success effect.
 * SpawnVFX places _successVFX at _reciever's position and rotation, so both must be set before it
 * is called.
 */
using PathologicalGames;
using UnityEngine;

public abstract class DamageDealer
{
    public delegate void DamageDealDelegate(DamageDealer sender);
    public event DamageDealDelegate DamageSuccess;
    public event DamageDealDelegate DamageFail;

    protected Transform _successVFX;
    protected GameObject _reciever;
    protected float _value;

    public virtual void SetSuccessVFX(Transform successVFX)
    {
        _successVFX = successVFX;
    }

    public abstract void Initialize(Transform successVFX);
    public virtual void SpawnVFX()
    {
        PoolManager.Pools[PoolName.VISUAL_EFFECTS].Spawn(_successVFX, _reciever.transform.position, _reciever.transform.rotation);
    }
    public abstract void SendDamage(GameObject reciever, float value);
}
