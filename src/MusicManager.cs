using UnityEngine;

/// <summary>
/// Plays the looping background music, the menu loop or the game loop, while music is on. Its
/// toggle flips the saved music flag and the music-off cross.
/// </summary>
public class MusicManager : MonoBehaviour
{
    [SerializeField] private AudioSource musicSource;
    [SerializeField] private GameObject musicCrossToggle;
    [SerializeField] private SaveGameManager saveGameManager;

    public AudioClip MainMusicLoop;
    public AudioClip GameMusicLoop;

    private bool mfxEnabled = true;

    public bool MFXEnabled
    {
        get { return mfxEnabled; }
        set { mfxEnabled = value; musicCrossToggle.SetActive(!value); }
    }

    public void StartMusicLoop()
    {
        UpdateMusic(MainMusicLoop);
    }

    public void UpdateMusic(AudioClip loop)
    {
        musicSource.clip = loop;
        musicSource.loop = true;
        if (mfxEnabled)
        {
            musicSource.Play();
        }
        else
        {
            musicSource.Stop();
        }
    }

    public void MusicToggleButton()
    {
        MFXEnabled = !mfxEnabled;
        UpdateMusic(musicSource.clip);
        Debug.Log("MusicManager :: music enabled is " + mfxEnabled);
        saveGameManager.SaveGameState();
    }
}
