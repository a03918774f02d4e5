using UnityEngine;

/// <summary>
/// Lets UI events play a sound by name at the origin.
/// </summary>
public class SoundCallback : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  public void PlaySound(string p_strSoundName) {
    ManagerBase<FightManager>.GetInstance().PlayAudio(p_strSoundName, Vector3.zero, 1.0f);
  }
}
