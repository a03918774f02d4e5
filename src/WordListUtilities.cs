using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Helpers for picking random words from a loaded list, plus a debug test that logs a sample.
/// </summary>
public class WordListUtilities
{
	public WordListUtilities()
	{

	}

	///<summary>
	/// makes a list of randomized words from the wordList whose words are all requestedSize length
	/// </summary>
	public static List<string> makeRandomWordList(int requestedSize, List<string> wordList) {
		// keep track of where each x-length word list exists in wordLists
		List<int> wLengths = new List<int>();
		List<int> wDimensions = new List<int>(); // number of words in each x-length wordlist

		List<string> returnList = new List<string>();

		int currLength = wordList[0].Length; // assumed to be sorted already by length
		int currCount = 0; 
		int zeroDimensionCount = 0;
		// Lengths are recorded when the length changes, and the last run after the loop.
		for (int x = 0; x < wordList.Count; x++) {
			if (wordList[x].Length == currLength) {
				currCount++;
			}
			else {
				if (currCount == 0) {
					Debug.LogWarning("WordListUtilities:: There are no words of length " + currLength + "! Fix this word list.");
					zeroDimensionCount++;
				}
				wLengths.Add(currLength);
				wDimensions.Add(currCount);
				currCount = 1;

				currLength = wordList[x].Length;
			}
		}
		wLengths.Add(currLength);
		wDimensions.Add(currCount);

		// shortest list of n-length words found
		int lowestWordCount = int.MaxValue; // used for validity checking later
		int lowestListIdx = 0; // used for validity checking later
		for (int x = 0; x < wDimensions.Count; x++) {
			if (wDimensions[x] < lowestWordCount && wDimensions[x] > 0) {
				lowestWordCount = wDimensions[x];
				lowestListIdx = x;
			}
		}

		// validity check
		if (requestedSize > lowestWordCount) {
			Debug.LogWarning("makeRandomWordList() requestedSize of " + requestedSize + 
				" words is larger than list of " + wDimensions[lowestListIdx] + 
				"-letter words, which only has " + lowestWordCount + " words. Will return list of size " + 
				lowestWordCount + " instead.");

			// Clamped so each length group can supply requestedSize words without running off its
			// list.
			requestedSize = lowestWordCount; // guarantee validity
		}

		// construct subsequent lists
		List<string>[] wordLists = new List<string>[wDimensions.Count]; // we will store all words of n-size in wordLists[n]
		int thisIdx = 0;
		for (int x = 0; x < wDimensions.Count; x++) {
			if (wDimensions[x] > 0) {
				wordLists[x] = new List<string>();
				// Copies words out in their original order, which only lines up with the groups
				// because the input is sorted by length.
				for (int y = wDimensions[x], z = 0; z < y; z++) {
					wordLists[x].Add(wordList[thisIdx]);
					thisIdx++;
				}
			}
		}

		// shuffle each wordLists[n]
		for (int x = 0; x < wordLists.Length; x++) {
			// ShuffleList skips null entries, which are left for groups with no words.
			ShuffleList(wordLists[x]);
		}

		// make returnList
		for (int x = 0; x < wDimensions.Count; x++) {
			// Takes the first requestedSize words of each shuffled group, so the result holds
			// requestedSize words per length, grouped by length.
			for (int y = 0; y < requestedSize; y++) {
				if (wDimensions[x] > 0) {
					returnList.Add(wordLists[x][y]);
				}
			}
		}

		return returnList;
	}

	/// <summary>
	/// Shuffles the caller's list in place and returns at most requestedSize words; a short list
	/// just gives fewer words.
	/// </summary>
	public static List<string> MakeShuffledSizedList(int requestedSize, List<string> wordList) {
		List<string> Words = new List<string>();
		if (wordList.Count < requestedSize) {
			Debug.Log("WordListUtilities :: Word List length of " + wordList.Count + " is shorter than requested length of " + requestedSize);
		}
		ShuffleList(wordList);
		for (int i = 0; i < requestedSize && i < wordList.Count; i++) {
			Words.Add(wordList[i]);
		}
		return Words;
	}


	// Fisher-Yates shuffle of the list in place
	private static void ShuffleList(List<string> list) {
		if (list != null) {
			int n = list.Count;
			while (n > 1) {
				n--;
				// Range with int arguments excludes the upper bound, so k falls in 0..n and an
				// element may stay where it is.
				int k = UnityEngine.Random.Range(0, n + 1);
				string value = list[k];
				list[k] = list[n];
				list[n] = value;
			}
		}
	}

	public void RunTest(string wordListName, SelectedLanguage.Language language) {
		List<string> fullList = new List<string>();

		// simpleWL loads the text file
		SimpleWordManager simpleWL = new SimpleWordManager();
		simpleWL.initializeWordListTest(wordListName, language);
		// fullList will contain all possible words from text file
		fullList = simpleWL.selectedWordList;

		// a word list of size wordListSize
		int wordListSize = 3;
		List<string> myWordList = makeRandomWordList(wordListSize, fullList);

		Debug.Log("Randomized Word List (size " + wordListSize + ") => " + printWordList(myWordList));
	}

	private string printWordList(List<string> words) {
		string printMe = string.Empty;
		for (int x = 0; x < words.Count; x++) {
			printMe += words[x] + ",";
		}
		return printMe;
	}
}
