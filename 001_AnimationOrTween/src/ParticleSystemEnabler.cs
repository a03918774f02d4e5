using UnityEngine;

public class ParticleSystemEnabler : MonoBehaviour {

    [SerializeField]
    private ParticleSystem ps;

    public void PlayPS ()
    {
        // Clear removes the particles still alive, so each call restarts the effect fresh.
        ps.Clear();
        if (!ps.isPlaying)
        {
            ps.Play();
        }
	}
	
}
