using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Word = Microsoft.Office.Interop.Word;


namespace StringCounterMethods
{
	/// <summary>
	/// Dies ist die primäre Klasse der StringCounterMethods-Bibliothek.
	/// 
	/// Hauptfunktion: Es ist möglich, eine Zeichenkette, beispielsweise aus einer 
	/// .NET RichTextBox (entspricht einem RTF-formatiertem Text) oder eine plain Zeichenkette
	/// zu übernehmen und hierin Wörter oder plain Zeichen in verschiedener Weise zu zählen.
	/// 
	/// Die Methode CountTokens() zählt den Vorkommens-Wert des gegebenen Wortes oder Zeichens
	/// innerhalb der Zeichenkette. Hierzu steht eine reguläre Suche, wie sie die Klasse Regex bietet oder die einfache Suche mittels 'IndexOf' zur Verfügung.
	/// Der Parameter 'CountMethod' bestimmt, welche Methode schließlich verwendet wird.
	/// 
	/// Die Methode GetWordOccuranceList() erzeugt eine Liste, die zu jedem Wort den Wert des Vorkommens im Text
	/// enthält. Hierbei werden Satzzeichen wie Komma oder Punkt vernachlässigt.
	/// 
	/// Mit dem Parameter SpellLanguage kann der Text in einer bestimmten Sprache
	/// auf Rechtschreibung geprüft werden (CheckSpelling).
	/// </summary>
	public class TokenCounter
	{
		private String __input;
		private String __pattern;
		private TokenCounter.CountMethod __method;
		private bool __RemoveFillWords;
		private string[] __FillWords = new string[] { "und", "oder", "ist", "hat", "wie", "der", "die", "das" };
		/// <summary>
		/// Token-Count for regular expressions or pure String-Method
		/// </summary>
		public enum CountMethod
		{
			With_Regex,
			Without_Regex
		}

		/// <summary>
		/// Language to be recognized for InputString
		/// </summary>
		public enum SpellLanguage
		{
			German,
			English
		}

		/// <summary>
		/// Default constructor of TokenCounter Class
		/// </summary>
		public TokenCounter()
			: this(null, null, CountMethod.With_Regex)
		{ }

		/// <summary>
		/// Default initializer to populate InputString
		/// </summary>
		/// <param name="input">[optional] String with words to analyze</param>
		public TokenCounter(String input)
			: this(input, null, CountMethod.With_Regex)
		{ }

		/// <summary>
		/// Initializer with all boundaries
		/// </summary>
		/// <param name="input">[optional] String with words to analyze</param>
		/// <param name="pattern">Word or character to be counted in input string</param>
		/// <param name="method">Type of count: with regex or direct</param>
		public TokenCounter(String input, char pattern, CountMethod method)
			: this(input, System.Convert.ToString(pattern), method)
		{ }

		/// <summary>
		/// Initializer with all parameters possible
		/// </summary>
		/// <param name="input">String to be analyzed by a chosen method</param>
		/// <param name="pattern">Word or character to be analyzed and counted in word or character context</param>
		/// <param name="method">Choose the method for analysis</param>
		public TokenCounter(String input, String pattern, CountMethod method)
		{
			__input = input;
			__pattern = pattern;
			__method = method;
			__RemoveFillWords = false;
		}

		/// <summary>
		/// Get or set the InputString
		/// </summary>
		public String InputString
		{
			get { return __input; }
			set { __input = value; }
		}

		/// <summary>
		/// helper represents core of algorithm.
		/// See CountTokens() description for more detail.
		/// </summary>
		/// <returns>Count of pattern occurences</returns>
		private int CountTokens()
		{
			int count = 0;

			if (__method == CountMethod.With_Regex)
			{
				// Escape treats the pattern as literal text, so both methods count the same
				// non-overlapping occurrences; the regex path only differs in speed and in
				// throwing on a null pattern or input.
				count = Regex.Matches(__input, Regex.Escape(__pattern)).Count;
			}
			else
			{
				// Starting at minus the pattern length makes the first search begin at 0; each
				// later search resumes just past the previous match, so matches never overlap
				// ("aa" in "aaaa" counts 2). An empty pattern would never advance and loops
				// forever.
				int index = -__pattern.Length;

				while ((index = __input.IndexOf(__pattern, (index + __pattern.Length))) > -1)
					count++;
			}
			return count;
		}

		/// <summary>
		/// Counts a chosen pattern (word or character) inside a string.
		/// The algorithm is chosen by the CountMethod Enum. Can be With_Regex or Without_Regex.
		/// </summary>
		/// <param name="method">Enumaration CountMethod: With_Regex, Without_Regex</param>
		/// <param name="pattern">Word or character pattern to be counted</param>
		/// <returns>Count of pattern occurences.</returns>
		public int CountTokens(String pattern, CountMethod method)
		{
			__pattern = pattern;
			__method = method;
			return CountTokens();
		}

		/// <summary>
		/// Standard counter is With_Regex method. Is done by Regular Expressions.
		/// </summary>
		/// <param name="pattern">Word or String pattern to be analyzed</param>
		/// <returns>Count of pattern occurences.</returns>
		public int CountTokens(String pattern)
		{
			return CountTokens(pattern, CountMethod.With_Regex);
		}

		/// <summary>
		/// Counts pattern occurence with WITH_REGEX method
		/// </summary>
		/// <param name="pattern">Character pattern to be analyzed</param>
		/// <returns>Counter of pattern occurences</returns>
		public int CountTokens(char pattern)
		{
			return CountTokens(System.Convert.ToString(pattern));
		}

		/// <summary>
		/// Replaces the default German fill-word list; a null array makes GetWordOccuranceList
		/// throw when fill words are to be removed.
		/// </summary>
		public void SetFillWords(string[] words)
		{
			__FillWords = words;
		}

		/// <summary>
		/// Analyzes an input string for word occurences.
		/// </summary>
		/// <param name="RemoveFillWords">True: fill words are discarded. False: fill words are counted.</param>
		/// <param name="UseCheckSpelling">Use or omit spell check before calculate word occurences.</param>
		/// <param name="TextLanguage">Language used for the spell check.</param>
		/// <returns>Formatted output with single words and their occurence counter</returns>
		public string CountWordOccurance(bool RemoveFillWords, bool UseCheckSpelling, SpellLanguage TextLanguage)
		{
			// The flag is stored on the instance, so it also applies to later direct calls of
			// GetWordOccuranceList.
			__RemoveFillWords = RemoveFillWords;
			
			// A spell check overwrites InputString with the corrected text before counting.
			if (UseCheckSpelling)
				CheckSpelling(TextLanguage);

			return WordOccuranceListFormattedFast();
		}

		private string WordOccuranceListFormattedFast()
		{
			SortedList<string, int> wordList = GetWordOccuranceList();

			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, int> pair in wordList)
				sb.Append(pair.Key + ":\t" + pair.Value + "\r\n");

			return sb.ToString();
		}

		public SortedList<string, int> GetWordOccuranceList()
		{
			SortedList<string, int> wordOccurenceList = new SortedList<string, int>();
			string[] wordsArray = GetWordsArray();

			foreach (string s in wordsArray)
			{
				// Keys are compared case-sensitively, so "Der" and "der" are counted as separate
				// words, and removing fill words only drops the exact lowercase forms.
				if (!wordOccurenceList.ContainsKey(s))
					wordOccurenceList.Add(s, 1);
				else
					wordOccurenceList[s]++;
			}

			// Fill words are removed after counting, so they never affect the counts of other
			// words.
			if (__RemoveFillWords)
				foreach (string fillWord in __FillWords)
					if (wordOccurenceList.ContainsKey(fillWord))
						wordOccurenceList.Remove(fillWord);

			return wordOccurenceList;
		}

		private string[] GetWordsArray()
		{
			// Only these separators split words; other punctuation such as '!', '?' or tabs stays
			// attached to the word.
			char[] separators = new char[]{' ', '.', ',', ';', '\r', '\n'};
			return __input.Split(separators, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// Alternative to WordOccuranceListFormattedFast() that sorts the words and formats the output itself.
		/// </summary>
		/// <returns>Formatted output with single words and their occurence counter, or null if there are no words.</returns>
		private string WordOccuranceListFormattedSlow()
		{
			List<string> wordList = new List<string>();
			wordList.AddRange(GetWordsArray());

			if (wordList.Count > 0)
			{
				wordList.Sort();
				string lastword = wordList[0];
				string combinedWords = "";
				int count = 1;

				if (wordList.Count > 1)
				{
					// The first word is already held in lastword, so it is dropped to avoid
					// counting it twice.
					wordList.RemoveAt(0);

					foreach (string s in wordList)
					{
						if (s == lastword)
							count++;
						else
						{
							combinedWords = combinedWords + lastword + ": " + System.Convert.ToString(count) + "\r\n";
							count = 1;
							lastword = s;
						}
					}
				}
				// The last group is never flushed inside the loop and is written here; a single
				// word gives "word: 1".
				combinedWords = combinedWords + lastword + ": " + System.Convert.ToString(count) + "\r\n";

				return combinedWords;
			}
			return null;
		}

		private SortedList<SpellLanguage, Word.WdLanguageID> CreateLangsList()
		{
			SortedList<SpellLanguage, Word.WdLanguageID> langs = new SortedList<SpellLanguage, Word.WdLanguageID>();
			// Each SpellLanguage value must have an entry here, or the lookup in CheckSpelling
			// throws KeyNotFoundException.
			langs.Add(SpellLanguage.German, Word.WdLanguageID.wdGermanAustria);
			langs.Add(SpellLanguage.English, Word.WdLanguageID.wdEnglishUK);

			return langs;
		}

		/// <summary>
		/// Analyzes the predefined TokenCounter.InputString for language content.
		/// </summary>
		/// <param name="spLang">Spell-Language to be recognized.</param>
		public void CheckSpelling(SpellLanguage spLang)
		{
			Word.Application wd = new Word.Application();
			SortedList<SpellLanguage, Word.WdLanguageID> langs = CreateLangsList();
			int spellingErrorCount = 0;

			// An empty input skips the document entirely, but Word is still started and quit; a
			// null input throws here before Quit, leaving the Word process running.
			if (__input.Length > 0)
			{
				wd.Visible = false;
				object missing = System.Reflection.Missing.Value;
				object visible = false;
				Word._Document doc = wd.Documents.Add(ref missing, ref missing, ref missing, ref visible);
				doc.Words.First.InsertBefore(__input);
				// The language is set after inserting so it covers the whole inserted content.
				doc.Content.LanguageID = langs[spLang];

				spellingErrorCount = doc.SpellingErrors.Count;

				// The input is only replaced when Word reported errors, so text without errors
				// keeps its original line endings untouched.
				if (spellingErrorCount > 0)
				{
					doc.CheckSpelling(ref missing, ref missing, ref missing, ref missing, ref missing, 
						ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);

					object startChar = 0;
					// The range stops one character early to drop the final paragraph mark Word
					// always keeps at the end of a document.
					object endChar = doc.Characters.Count - 1;

					__input = doc.Range(ref startChar, ref endChar).Text;
					// Word separates paragraphs with a bare carriage return; restoring CRLF keeps
					// line breaks usable by a RichTextBox and by the splitting in GetWordsArray.
					// Text that already had CRLF comes back the same way, since Word stores each
					// break as one mark.
					__input = __input.Replace ("\r", "\r\n");
				}
			}
			// Passing false as SaveChanges closes the temporary document without a save prompt.
			object saveChanges = false;
			object missingVal = System.Reflection.Missing.Value;
			wd.Quit(ref saveChanges, ref missingVal, ref missingVal);
		}
	}
}
