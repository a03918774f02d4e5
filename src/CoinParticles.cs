/*
 * Forwards requests to play the coin collect and coin spawn effects to the ParticleEnabler on each
 * assigned object.
 */
using UnityEngine;

public class CoinParticles : MonoBehaviour {

	[SerializeField]
	private GameObject psCoinCollect;
	[SerializeField]
	private GameObject psCoinSpawn;

	public void PlayCollectPS()
	{
		psCoinCollect.GetComponent<ParticleEnabler>().PlayPs();
	}

	public void PlaySpawnPS()
	{
		psCoinSpawn.GetComponent<ParticleEnabler>().PlayPs();
	}
}
