/*
 * Tests the word matcher on its own, with no engine. assignNewWord sets the word and each
 * ProcessInput is checked against it. The queries then report how far the match got, whether a
 * letter was gained or missed, and whether the whole word matches.
 */
using Xunit;

public class InputCheckerTests
{
    [Fact]
    public void TypedLettersMatchTheWordAndAWrongLetterStartsItAgain()
    {
        InputChecker checker = new InputChecker();
        checker.assignNewWord("cat");

        checker.ProcessInput("ca");
        Assert.Equal(2, checker.indexOfMatchSoFar());
        Assert.True(checker.LetterChange());
        Assert.Equal("t", checker.GetCurrentLetter());

        // After "ca" the match stands at 2, and the wrong "x" drops it back to 0, so "cat" has to
        // be typed again from its start.
        checker.ProcessInput("x");
        Assert.True(checker.LetterIncorrect());
        Assert.Equal(0, checker.indexOfMatchSoFar());
        Assert.False(checker.wordsMatch());

        checker.ProcessInput("cat");
        Assert.True(checker.wordsMatch());
        Assert.Equal("", checker.GetCurrentLetter());
    }

    [Fact]
    public void TheFirstLetterOfTheNextWordCountsAsALetterTyped()
    {
        InputChecker checker = new InputChecker();
        checker.assignNewWord("cat");
        checker.ProcessInput("cat");
        checker.assignNewWord("dog");
        checker.ProcessInput("d");
        Assert.True(checker.LetterChange());
    }

    [Fact]
    public void WithNoWordNothingIsMatchedOrCounted()
    {
        InputChecker checker = new InputChecker();
        checker.ProcessInput("abc");
        Assert.False(checker.wordsMatch());
        Assert.False(checker.LetterIncorrect());
        Assert.False(checker.CheckInput("a"));
    }
}
