/*
 * Seeded with 1, asking for 2 words per length from three 2-letter and two 3-letter words gives
 * two short words and both 3-letter ones, sorted before comparing.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

[Collection("engine")]
public class WordListUtilitiesTests
{
    [Fact]
    public void ARandomListTakesTheAskedNumberOfWordsOfEachLengthTheLongestIncluded()
    {
        UnityEngine.Random.InitState(1);
        List<string> words = WordListUtilities.makeRandomWordList(2, new List<string> { "ab", "cd", "ef", "ghi", "jkl" });
        Assert.Equal(2, words.FindAll(w => w.Length == 2).Count);
        Assert.Equal(new[] { "ghi", "jkl" }, words.FindAll(w => w.Length == 3).ToArray().OrderBy(w => w));
    }
}
