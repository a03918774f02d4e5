/*
 * Plays an assigned ParticleSystem on request, and logs at Start when none is assigned.
 */
using UnityEngine;

public class ParticleEnabler : MonoBehaviour {

	[SerializeField]
	private ParticleSystem ps;
	

	// Use this for initialization
	void Start () {
		if (ps == null)
		{
			Debug.Log("ParticleEnabler :: " + this.gameObject.name + " ps is null.");
		}
	}


	public void PlayPs()
	{
		ps.Play();
	}
}
