/*
 * Polls twice a second whether this particle system, children included, has finished, then
 * deactivates the object or despawns it to the visual-effects pool.
 */
using System.Collections;
using PathologicalGames;
using UnityEngine;

public class CFX_AutoDespawn : MonoBehaviour
{
	public bool OnlyDeactivate;
	
	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive ()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.5f);
			if(!GetComponent<ParticleSystem>().IsAlive(true))
			{
				if(OnlyDeactivate)
					this.gameObject.SetActive(false);
				else
					PoolManager.Pools[PoolName.VISUAL_EFFECTS].Despawn(transform);
				break;
			}
		}
	}
}
