using UnityEngine;

public class ParticleSystemEnabler : MonoBehaviour {

    [SerializeField]
    private ParticleSystem ps;

    public void PlayPS ()
    {
        // Stop and Clear remove the particles still alive, so each call restarts the effect fresh.
        ps.Stop();
        ps.Clear();
        if (!ps.isPlaying)
        {
            ps.Play();
        }
	}
	
}
