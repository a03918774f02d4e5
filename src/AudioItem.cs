using UnityEngine;

/// <summary>
/// Plays sounds on the AudioSource beside it: one-shot effects while sound effects are on, and the
/// music-like stingers (victory, defeat, level up) while music is on.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioItem : MonoBehaviour
{
    private AudioSource audioSource;
    private AudioManager audioManager;
    private MusicManager musicManager;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        GameObject audioManagerGO = GameObject.Find("AudioManager");
        audioManager = audioManagerGO.GetComponent<AudioManager>();
        musicManager = audioManagerGO.GetComponent<MusicManager>();
    }

    public void PlaySound(AudioClip clip)
    {
        if (audioManager.SFXEnabled)
        {
            audioSource.PlayOneShot(clip);
        }
    }

    public void PlayMusicClip(AudioClip clip)
    {
        if (musicManager.MFXEnabled)
        {
            audioSource.clip = clip;
            audioSource.Play();
        }
    }
}
