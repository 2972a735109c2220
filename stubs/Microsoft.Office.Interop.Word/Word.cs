// Stand-in for Microsoft Word's interop assembly: Word cannot run on these machines, so this holds
// only the types and members that TokenCounter.CheckSpelling calls. The spelling is checked for real
// with WeCantSpell.Hunspell and Debian's hunspell dictionaries; where Word would show its spelling
// dialog, each unknown word takes the dictionary's first suggestion.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using WeCantSpell.Hunspell;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// Proofing languages, each read from its Debian hunspell dictionary.
	/// </summary>
	public enum WdLanguageID
	{
		wdGermanAustria,
		wdEnglishUK
	}

	/// <summary>
	/// The Word program; nothing is started, so nothing is left running.
	/// </summary>
	public class Application
	{
		/// <summary>
		/// Whether Word's window shows; there is no window.
		/// </summary>
		public bool Visible { get; set; }

		/// <summary>
		/// The open documents.
		/// </summary>
		public Documents Documents { get; } = new Documents();

		/// <summary>
		/// Ends Word; documents are only held in memory, so none is saved.
		/// </summary>
		public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument)
		{ }
	}

	/// <summary>
	/// The collection that creates documents.
	/// </summary>
	public class Documents
	{
		/// <summary>
		/// Creates an empty document.
		/// </summary>
		public _Document Add(ref object template, ref object newTemplate, ref object documentType, ref object visible)
		{
			return new _Document();
		}
	}

	/// <summary>
	/// A document: its text, ending in one paragraph mark, and its proofing dictionary.
	/// </summary>
	public class _Document
	{
		// Letters, joined by apostrophes or hyphens, make one word to spell.
		private const string WordPattern = @"\p{L}+(?:['’-]\p{L}+)*";
		internal string __text = "\r";
		internal WordList __dictionary;

		/// <summary>
		/// The document's words.
		/// </summary>
		public Words Words
		{
			get { return new Words(this); }
		}

		/// <summary>
		/// The whole document.
		/// </summary>
		public Range Content
		{
			get { return new Range(this, 0, __text.Length); }
		}

		/// <summary>
		/// The words that the proofing dictionary does not know.
		/// </summary>
		public ProofreadingErrors SpellingErrors
		{
			get { return new ProofreadingErrors(Regex.Matches(__text, WordPattern).Count(m => !__dictionary.Check(m.Value))); }
		}

		/// <summary>
		/// The document's characters, the final paragraph mark included.
		/// </summary>
		public List<char> Characters
		{
			get { return new List<char>(__text); }
		}

		/// <summary>
		/// Replaces each unknown word with the dictionary's first suggestion, in place of Word's
		/// spelling dialog; a word with no suggestion stays.
		/// </summary>
		public void CheckSpelling(ref object option1, ref object option2, ref object option3, ref object option4,
			ref object option5, ref object option6, ref object option7, ref object option8, ref object option9,
			ref object option10, ref object option11, ref object option12)
		{
			__text = Regex.Replace(__text, WordPattern,
				m => __dictionary.Check(m.Value) ? m.Value : __dictionary.Suggest(m.Value).FirstOrDefault() ?? m.Value);
		}

		/// <summary>
		/// The text from start up to end.
		/// </summary>
		public Range Range(ref object start, ref object end)
		{
			return new Range(this, (int)start, (int)end);
		}
	}

	/// <summary>
	/// A stretch of a document's text.
	/// </summary>
	public class Range
	{
		private readonly _Document __document;
		private readonly int __start;
		private int __end;

		internal Range(_Document document, int start, int end)
		{
			__document = document;
			__start = start;
			__end = end;
		}

		/// <summary>
		/// The text of the range.
		/// </summary>
		public string Text
		{
			get { return __document.__text.Substring(__start, __end - __start); }
		}

		/// <summary>
		/// Sets the proofing language of the document.
		/// </summary>
		public WdLanguageID LanguageID
		{
			set
			{
				string name = value == WdLanguageID.wdGermanAustria ? "de_AT" : "en_GB";
				__document.__dictionary = WordList.CreateFromFiles("/usr/share/hunspell/" + name + ".dic");
			}
		}

		/// <summary>
		/// Puts text at the start of the range; each line break becomes one paragraph mark.
		/// </summary>
		public void InsertBefore(string text)
		{
			string paragraphs = text.Replace("\r\n", "\r").Replace('\n', '\r');
			__document.__text = __document.__text.Insert(__start, paragraphs);
			__end += paragraphs.Length;
		}
	}

	/// <summary>
	/// The words of a document.
	/// </summary>
	public class Words
	{
		private readonly _Document __document;

		internal Words(_Document document)
		{
			__document = document;
		}

		/// <summary>
		/// The start of the first word, which is the start of the document.
		/// </summary>
		public Range First
		{
			get { return new Range(__document, 0, 0); }
		}
	}

	/// <summary>
	/// The spelling errors of a document.
	/// </summary>
	public class ProofreadingErrors
	{
		internal ProofreadingErrors(int count)
		{
			Count = count;
		}

		/// <summary>
		/// How many errors there are.
		/// </summary>
		public int Count { get; }
	}
}
