/*
 * Holds the clips that other scripts play and the sound-effects flag that AudioItem checks before
 * each one-shot effect. The toggle button flips the flag, shows the cross while effects are off
 * and hides it while they are on, then saves the game. Setting SFXEnabled directly changes only
 * the flag. The cross then has to be matched to it through SfxCrossToggleOn or SfxCrossToggleOff.
 */
using UnityEngine;

/// <summary>
/// Holds the game's sound clips and the sound-effects switch. Its toggle flips the saved flag and the
/// sound-off cross.
/// </summary>
public class AudioManager : MonoBehaviour
{
    [Header("Game Sounds")]
    public AudioClip defeatSoundClip;
    public AudioClip victorySoundClip;
    public AudioClip achievementSoundClip;
    public AudioClip wordMatchSoundClip;
    public AudioClip RightLetterTypedSoundClip;
    public AudioClip WrongLetterTypedSoundClip;
    public AudioClip buttonClickSoundClip;
    public AudioClip panelOpenSoundClip;
    public AudioClip heartLoss1SoundClip;
    public AudioClip levelUpSoundClip;
    public AudioClip CoinPickup4SoundClip;
    public AudioClip CoinSpawn2SoundClip;
    public AudioClip RakeSoundClip;
    public AudioClip FlowerPotSoundClip;

    [Header("Player Voices")]
    public AudioClip maleYoungIdle0, maleYoungIdle1, maleYoungIdle2, maleYoungIdle3, maleYoungIdle4, maleYoungPunch, maleYoungFlinch;
    public AudioClip maleOldIdle0, maleOldIdle1, maleOldIdle2, maleOldIdle3, maleOldIdle4, maleOldPunch, maleOldFlinch;
    public AudioClip femaleIdle0, femaleIdle1, femaleIdle2, femaleIdle3, femaleIdle4, femalePunch, femaleFlinch;
    public AudioClip robotIdle0, robotIdle1, robotIdle2, robotIdle3, robotIdle4, robotPunch, robotFlinch;
    public AudioClip trollIdle0, trollIdle1, trollIdle2, trollIdle3, trollIdle4, trollPunch, trollFlinch;
    public AudioClip skeletonIdle0, skeletonIdle1, skeletonIdle2, skeletonIdle3, skeletonIdle4, skeletonPunch, skeletonFlinch;
    public AudioClip alienIdle0, alienIdle1, alienIdle2, alienIdle3, alienIdle4, alienPunch, alienFlinch;
    /// <summary>
    /// The wrestler has eight idle clips, where each other body has five.
    /// </summary>
    public AudioClip wrestlerIdle0, wrestlerIdle1, wrestlerIdle2, wrestlerIdle3, wrestlerIdle4, wrestlerIdle5, wrestlerIdle6, wrestlerIdle7, wrestlerPunch, wrestlerFlinch;

    [Header("Ninja Voices")]
    public AudioClip ninjaMaleFlinch, ninjaMaleThrow, ninjaMaleAttack0, ninjaMaleAttack1, ninjaMaleAttack2, ninjaMaleAttack3;
    public AudioClip ninjaFemaleFlinch, ninjaFemaleThrow, ninjaFemaleAttack0, ninjaFemaleAttack1, ninjaFemaleAttack2, ninjaFemaleAttack3;

    [SerializeField] private GameObject sfxCrossToggle;
    [SerializeField] private SaveGameManager saveGameManager;

    /// <summary>
    /// Effects are on from the start until the property or the toggle turns them off.
    /// </summary>
    private bool sfxEnabled = true;

    public bool SFXEnabled
    {
        get { return sfxEnabled; }
        set { sfxEnabled = value; }
    }

    public void SfxCrossToggleOn()
    {
        sfxCrossToggle.SetActive(true);
    }

    public void SfxCrossToggleOff()
    {
        sfxCrossToggle.SetActive(false);
    }

    public void SFXToggleButton()
    {
        sfxEnabled = !sfxEnabled;
        if (sfxEnabled)
        {
            SfxCrossToggleOff();
        }
        else
        {
            SfxCrossToggleOn();
        }
        Debug.Log("AudioManager :: sound effects enabled is " + sfxEnabled);
        // Saving comes after the flip, so any state written here sees the new value.
        saveGameManager.SaveGameState();
    }
}
