using System;
using UnityEngine;
using UnityEngine.UI;

///<summary>
///<para>Takes String input and checks for the first letters no matter how big the string is.</para>
///<para>Plus checks if the words have been matched already</para>
///<para>Can clear current words and assing a whole new word to it</para>
///<para>Plus NEW Letter Change and Incorrect Letters checker</para>
///</summary>

public class InputChecker {
	
	// Private Declaration
	private int currentLetterIndexInWordToMatch;
	private string currentWordToMatch = string.Empty;
	private string lastInputString = string.Empty;
	private bool wordMatched;
    private bool wordMatched_Trap;
	private int prevIndex;
	private bool letterIncorrect;
	private bool letterChange;

    public bool WordMatched_Trap {
        get {
            return wordMatched_Trap;
        }
        set {
            wordMatched_Trap = value;
        }
    }

	///<summary>
	///<para>Checks if the Inputstring is valid</para>
	///<para>Takes throw the inputString and checks if the length is greater than 0 </para>
	///<para>Checks if the currentWordWe are looking for exists</para>
	///<para>Change other bool to true/false</para>
	///</summary>
	
	public void ProcessInput (string inputStringChar) {
		// Both flags are cleared on every call, so they describe only this input.
		letterChange = false;
		letterIncorrect = false;

		// All this checks is if there is a word that we're looking for first
		// Then checks which character is trying to be be
		if (currentWordToMatch.Length > 0) {
			lastInputString = inputStringChar;
			char character = ' ';
			// Each character is checked in turn against the next letter. Once the word is
			// complete, the rest of the input is ignored.
			for (int i = 0; i < lastInputString.Length; i++) {
				if (currentLetterIndexInWordToMatch >= currentWordToMatch.Length) {
					break;
				}
				character = lastInputString [i];
				if (character == currentWordToMatch [currentLetterIndexInWordToMatch]) {
					currentLetterIndexInWordToMatch++;
				} else {
					Debug.Log ("Mis-Typed word '" + currentWordToMatch + "': '" + character + "' does not match '" + currentWordToMatch[currentLetterIndexInWordToMatch] + "'. Resetting word progress");
					// A wrong character sends progress back to 0. That character is not retried
					// against the first letter. Example: word "cat" at index 1 with input "ax":
					// 'a' moves the index to 2, then 'x' resets it to 0, so LetterChange and
					// LetterIncorrect are both true.
					currentLetterIndexInWordToMatch = 0;
					wordMatched = false;
					letterIncorrect = true;
				}

				if (currentLetterIndexInWordToMatch > prevIndex) {
					letterChange = true;
				}

				// prevIndex carries over between calls, so LetterChange means progress rose above
				// where the previous character left it.
				prevIndex = currentLetterIndexInWordToMatch;
			}

			// And when a matched word is found, it sets wordMatch equal to true
			if (currentLetterIndexInWordToMatch == currentWordToMatch.Length || wordMatched_Trap) {
				Debug.Log ("InputChecker:: Word '" + currentWordToMatch + "' matched!");
				wordMatched = true;
			} 
			lastInputString = string.Empty;
		}
	}
	
	// returns if the words have been matched
	public bool wordsMatch () {
		return wordMatched;
	}

	// Bool returns if a letter index has changed
	public bool LetterChange () {
		return letterChange;
	}
	// Returns if a Letter in a world was wrong
	public bool LetterIncorrect () {
		return letterIncorrect;
	}

	// clears matched words to wait for the new word challenge
	public void clearWordMatchToWaitForNewOpponent () { 
		// Progress is not reset here; assignNewWord does that.
		wordMatched = false;
		currentWordToMatch = string.Empty;
	}

	///<summary>
	///<para>When a new word is created, we want it to be assigned and the variables to be reset to be ready for the new word</para>
	///<para>We have to clear all variable values of: currentWord, currentLetterIndexInWordToMatch, prevIndex, wordMatched, lastInputString</para> 
	///</summary>
	public void assignNewWord (string word) { 
		currentWordToMatch = word;
		currentLetterIndexInWordToMatch = 0;
		prevIndex = 0;
		wordMatched = false;
		lastInputString = string.Empty;
	}

	// Will return the amount of letters that have been matched with the word so far
	public int indexOfMatchSoFar () { 
		return currentLetterIndexInWordToMatch;
	}

	///<summary>
	///<para>When there is a character that's typed, we have to double check that it's right.</para>
	///<para>It takes in a character and returns true or false depending on if the character checks out.</para>
	///<para>First it checks if the letter has a length greater than 0 then it sets lastInputString to it </para>
	///<para>After checking if it does have characters it will go through them and check if they match the currentLetterIndexinWordToMatch.</para> 
	///<para>It it does it'll return true, if not it'll default to false.  </para>
	///</summary>
	
	public bool CheckInput (string inputChar) { 
		// Only compares against the current letter and never moves progress forward. Returns true
		// if any character in the input matches.
		if (currentWordToMatch.Length > 0 && currentLetterIndexInWordToMatch < currentWordToMatch.Length) {
			lastInputString = inputChar;
			char character = ' ';

			for (int i = 0; i < lastInputString.Length; i++) {
				character = lastInputString [i];
				
				if (character == currentWordToMatch [currentLetterIndexInWordToMatch]) {
					return true;
				}
			}
		}
		
		return false;
	}

	// Returns the string char of the current letter
	public string GetCurrentLetter () {
		// Returns an empty string when there is no word or the word is finished.
		if (currentWordToMatch.Length > 0 && currentLetterIndexInWordToMatch <= currentWordToMatch.Length - 1) {
			return currentWordToMatch[currentLetterIndexInWordToMatch].ToString ();
		}

		return string.Empty;
	}
}
