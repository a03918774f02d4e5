/*
 * Handles a press on one on-screen keyboard key. ProcessInput reads the key's label, turns a plain
 * letter into the accented form that GameLoop's current letter needs, sends it to
 * GameLoop.KeyboardInput, and then asks GameLoop.CheckKeyboardInput whether it was right.
 * LetterChange plays a short correct or incorrect state on the feedback Animator, and shows
 * nothing new while either is still running. Only LetterKey and SpaceKey produce text; other types
 * send nothing but still reach the correctness check with an empty string.
 */
using Ink.Runtime;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OnScreenKeyboardButton : MonoBehaviour {

    // Type of Button on the keyboard
    [SerializeField]
    private SimpleWordManager.KeyboardButtons type;
    [SerializeField]
    private GameLoop gameloop;
    [SerializeField]
    private OnScreenKeyboard onScreenKeyboard;
    /// <summary>
    /// Taken in Start from the first child Text; its text is the character this key types.
    /// </summary>
    private Text textItem;
    private Image image;
    [SerializeField]
    public GameObject feedback;
    private GameObject currLetterPrefab;
    private Animator feedbackAnim;
    /// <summary>
    /// Raised by the feedback coroutines while their state runs; LetterChange checks both so only
    /// one feedback plays at a time.
    /// </summary>
    private bool animCorrectPlaying;
    private bool animIncorrectPlaying;
    private Coroutine correctCo;
    private Coroutine incorrectCo;
    private float timer = 0.5f;
    /// <summary>
    /// Animator bool parameter names, which the feedback Animator must define.
    /// </summary>
    private string correct = "Correct";
    private string incorrect = "Incorrect";

    // Use this for initialization
    void Start()
    {
        textItem = gameObject.GetComponentInChildren<Text>();
        image = gameObject.GetComponent<Image>();

        if(feedback == null)
        {
            Debug.Log("OnScreenKeyboardButton :: key is missing feeback in inspector!");
        } else
        {
            // When feedback is not assigned, feedbackAnim stays null and the key shows no
            // feedback.
            feedbackAnim = feedback.GetComponent<Animator>();
        }
        

    }

    /// <summary>
    /// Returns the label for a LetterKey, a single space for SpaceKey, and an empty string for
    /// other types or when no Text child was found; no accent mapping is applied here.
    /// </summary>
    public string GetCharText()
    {
        string charText = string.Empty;

        if (type == SimpleWordManager.KeyboardButtons.LetterKey)
        {
                if (textItem != null)
                {
                    charText = textItem.text;
                }
        } else if(type == SimpleWordManager.KeyboardButtons.SpaceKey)
        {
            return " ";
        }

        return charText;

    }

    public void ProcessInput()
    {
        string charText = string.Empty;
        // send text to console reader
        if ( type == SimpleWordManager.KeyboardButtons.LetterKey)
        {
            
            // With no Text child nothing is sent to GameLoop, but LetterChange still runs with an
            // empty string.
            if (textItem != null)
            {
                charText = textItem.text;

                // Check if the character should be special character
                charText = UpdateCharacter(charText);

                Debug.Log("KeyboardButton :: text character is letter: " + charText);
                gameloop.KeyboardInput(charText);
            }

        } else if( type == SimpleWordManager.KeyboardButtons.SpaceKey)
        {
            charText = " ";
            Debug.Log("KeyboardButton :: text character is space: " + charText);
            gameloop.KeyboardInput(charText);
        }

        // Runs for every key type, after KeyboardInput has been called.
        LetterChange(charText);
    }

    public void LetterChange(string charText)
    {
        // CheckKeyboardInput is called on every press, even when no feedback will be shown.
        bool letterCorrect = gameloop.CheckKeyboardInput(charText);

        if (letterCorrect)
        {
            // A press during running feedback shows none, so presses less than 0.25 seconds apart
            // get no new feedback.
            if (feedbackAnim != null && !animCorrectPlaying && !animIncorrectPlaying)
            {
                // Clears any parameter still set before the new coroutine raises its own.
                ResetBools();
                correctCo = StartCoroutine(ShowCorrectFeedback(0.25f));
            }
        }
        else
        {
            if (feedbackAnim != null && !animCorrectPlaying && !animIncorrectPlaying)
            {
                ResetBools();
                incorrectCo = StartCoroutine(ShowIncorrectFeedback(0.25f));
            }
        }
    }

    private void ResetBools()
    {
        if(feedbackAnim.GetBool(correct))
        {
            feedbackAnim.SetBool(correct, false);
        }

        if (feedbackAnim.GetBool(incorrect))
        {
            feedbackAnim.SetBool(incorrect, false);
        }
    }

    /// <summary>
    /// Based on char in the text and the current letter, see if the character should be a special character
    /// </summary>
    /// <param name="charText">letter being typed</param>
    /// <returns>letter or special character</returns>
    private string UpdateCharacter(string charText)
    {

        // A plain letter becomes accented only when the current letter is an accented form of it:
        // typing e while the current letter is è gives è, and typing e while it is a gives e.
        // Matching is exact, so an uppercase label such as E, or an uppercase current letter,
        // passes through unchanged.
        string currLetter = gameloop.GetCurrentLetter();
        string finalString = string.Empty;

        if (charText == "c")
        {
            if(currLetter == "ç")
            {
                finalString = "ç";
            } else
            {
                finalString = charText;
            }
        } else if( charText == "e")
        {
            if (currLetter == "é")
            {
                finalString = "é";
            } else if (currLetter == "è")
            {
                finalString = "è";
            }
            else if (currLetter == "ê")
            {
                finalString = "ê";
            }
            else if (currLetter == "ë")
            {
                finalString = "ë";
            }
            else
            {
                finalString = charText;
            }
        }
        else if (charText == "a")
        {
            if (currLetter == "â")
            {
                finalString = "â";
            }
            else if (currLetter == "à")
            {
                finalString = "à";
            }
            else if (currLetter == "ä")
            {
                finalString = "ä";
            }
            else
            {
                finalString = charText;
            }
        }
        else if (charText == "i")
        {
            if (currLetter == "î")
            {
                finalString = "î";
            }
            else if (currLetter == "ï")
            {
                finalString = "ï";
            }
            else
            {
                finalString = charText;
            }
        }
        else if (charText == "o")
        {
            if (currLetter == "ô")
            {
                finalString = "ô";
            }
            else
            {
                finalString = charText;
            }
        }
        else if (charText == "u")
        {
            if (currLetter == "û")
            {
                finalString = "û";
            }
            else if (currLetter == "ù")
            {
                finalString = "ù";
            } else if(currLetter == "ü")
            {
                finalString = "ü";
            }
            else
            {
                finalString = charText;
            }
        } else if(charText == "y")
        {
            if(currLetter == "ÿ")
            {
                finalString = "ÿ";
            } else
            {
                finalString = charText;
            }
        }else
        {
            // Any other character, such as a digit, an uppercase letter or punctuation, is
            // returned as typed.
            finalString = charText;
        }


        return finalString;

    }

    private void InstantiateLetterChangePrefab(bool letterCorrect)
    {
        if(type == SimpleWordManager.KeyboardButtons.LetterKey && letterCorrect)
        {
        }
        else if (type == SimpleWordManager.KeyboardButtons.LetterKey && !letterCorrect)
        {

        }
        else if (type == SimpleWordManager.KeyboardButtons.SpaceKey && letterCorrect && feedbackAnim != null)
        {

        } else if (type == SimpleWordManager.KeyboardButtons.SpaceKey && !letterCorrect && feedbackAnim != null)
        {

        }
    }

    /// <summary>
    /// Show keyboard button feedback color change signalling to player a correct letter was chosen
    /// </summary>
    private IEnumerator ShowCorrectFeedback(float despawnTime)
    {
        // Clears the opposite state first so the Animator never has both parameters true.
        if (feedbackAnim.GetBool(incorrect))
        {
            feedbackAnim.SetBool(incorrect, false);
        }

        feedbackAnim.SetBool(correct, true);
        animCorrectPlaying = true;

        // despawnTime is 0.25 from LetterChange, so the state is held for a quarter second of
        // scaled game time.
        yield return new WaitForSeconds(despawnTime);

        feedbackAnim.SetBool(correct, false);
        animCorrectPlaying = false;
    }

    /// <summary>
    /// Show keyboard button feedback color change signalling to player an incorrect letter was chosen
    /// </summary>
    private IEnumerator ShowIncorrectFeedback(float despawnTime)
    {

        // Mirrors ShowCorrectFeedback: the correct state is cleared first so only the incorrect
        // parameter is true while it plays.
        if (feedbackAnim.GetBool(correct))
        {
            feedbackAnim.SetBool(correct, false);
        }

        feedbackAnim.SetBool(incorrect, true);
        animIncorrectPlaying = true;

         yield return new WaitForSeconds(despawnTime);

        feedbackAnim.SetBool(incorrect, false);
        animIncorrectPlaying = false;
    }


}
