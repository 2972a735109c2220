/*
 * Checks TokenCounter against short German and English texts. Each test builds its own counter,
 * except the spelling test, which sets InputString again on one counter between checks. The
 * spelling tests need the de_AT and en_GB hunspell dictionaries under /usr/share/hunspell, because
 * each unknown word takes the dictionary's first suggestion.
 */
using System;
using System.Collections.Generic;
using StringCounterMethods;
using Xunit;

namespace StringCounterMethods.Tests
{
	public class TokenCounterTests
	{
		private const TokenCounter.SpellLanguage German = TokenCounter.SpellLanguage.German;

		[Fact]
		public void CountsAWordOrCharacterWithBothMethods()
		{
			TokenCounter counter = new TokenCounter("Der Hund und der Hund.");

			Assert.Equal(2, counter.CountTokens("Hund", TokenCounter.CountMethod.With_Regex));
			Assert.Equal(2, counter.CountTokens("Hund", TokenCounter.CountMethod.Without_Regex));
			Assert.Equal(2, counter.CountTokens("Hund"));
			Assert.Equal(4, counter.CountTokens('d'));
		}

		[Fact]
		public void ListsWordOccurrencesWithAndWithoutFillWords()
		{
			TokenCounter counter = new TokenCounter("Hund und Katze. Katze oder Maus;\r\nHund, Katze");

			// Each line reads "word:\tcount\r\n" in ordinal order, so capitals come first;
			// excluding fill words drops "und" and "oder".
			Assert.Equal("Hund:\t2\r\nKatze:\t3\r\nMaus:\t1\r\noder:\t1\r\nund:\t1\r\n", counter.CountWordOccurance(false, false, German));
			Assert.Equal("Hund:\t2\r\nKatze:\t3\r\nMaus:\t1\r\n", counter.CountWordOccurance(true, false, German));

			// SetFillWords replaces the list instead of adding to it, so "und" and "oder" are
			// counted again.
			counter.SetFillWords(new[] { "Katze", "Maus" });
			Assert.Equal("Hund:\t2\r\noder:\t1\r\nund:\t1\r\n", counter.CountWordOccurance(true, false, German));
		}

		[Fact]
		public void CorrectsSpellingInGermanAndEnglish()
		{
			TokenCounter counter = new TokenCounter("Der Hunnd bellt.\r\nDie Kaatze schläft.");
			counter.CheckSpelling(German);
			Assert.Equal("Der Hund bellt.\r\nDie Katze schläft.", counter.InputString);

			counter.InputString = "I recieve a letter.\r\nWe recieve the colour.";
			counter.CheckSpelling(TokenCounter.SpellLanguage.English);
			Assert.Equal("I receive a letter.\r\nWe receive the colour.", counter.InputString);

			counter.InputString = "Hunnd, Katze.\r\nHund";
			// The check runs before counting, so "Hunnd" becomes "Hund" and Hund counts 2.
			Assert.Equal("Hund:\t2\r\nKatze:\t1\r\n", counter.CountWordOccurance(false, true, German));
		}

		[Fact]
		public void CountsNeitherOverlapsNorRegexCharacters()
		{
			foreach (TokenCounter.CountMethod method in Enum.GetValues<TokenCounter.CountMethod>())
			{
				// Matches never overlap: "aaaa" holds "aa" twice, not three times. The dot in
				// "a.b" counts only as a dot, so "a+b" is not matched.
				Assert.Equal(2, new TokenCounter("aaaa").CountTokens("aa", method));
				Assert.Equal(2, new TokenCounter("a.b a+b a.b").CountTokens("a.b", method));
			}
			Assert.Throws<ArgumentNullException>(() => new TokenCounter("a").CountTokens(null));
		}

		[Fact]
		public void SplitsWordsCaseSensitivelyAtTheListedSeparatorsOnly()
		{
			// Space, '.', ',', ';' and the line break split words, while '!', '?' and the tab stay
			// inside them.
			TokenCounter counter = new TokenCounter("Der der Der!.Hund?,Hund;Hund\r\nHund\tKatze");
			Dictionary<string, int> expected = new Dictionary<string, int>
			{
				{ "Der", 1 }, { "der", 1 }, { "Der!", 1 }, { "Hund?", 1 }, { "Hund", 2 }, { "Hund\tKatze", 1 }
			};
			Assert.Equal(expected, counter.GetWordOccuranceList());

			// "der" is a fill word but "Der" is not.
			Assert.Equal("Der:\t1\r\n", new TokenCounter("der Der").CountWordOccurance(true, false, German));
		}

		[Fact]
		public void LeavesTextWithoutSpellingErrorsUntouched()
		{
			TokenCounter counter = new TokenCounter("Der Hund bellt.\nDie Katze schläft.");
			counter.CheckSpelling(German);
			// Text with no errors keeps its "\n" breaks unchanged.
			Assert.Equal("Der Hund bellt.\nDie Katze schläft.", counter.InputString);
		}
	}
}
