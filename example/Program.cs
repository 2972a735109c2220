using System;
using System.IO;
using System.Linq;

namespace StringCounterMethods.Example
{
	/// <summary>
	/// Runs TokenCounter's three jobs on a text file:
	/// dotnet run --project example -- FILE PATTERN [German|English]
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Prints the counts of PATTERN, the word list without fill words and, when a language is
		/// given, the word list after the spell check and the corrected text.
		/// </summary>
		public static int Main(string[] args)
		{
			if (args.Length < 2 || (args.Length > 2 && !Enum.GetNames<TokenCounter.SpellLanguage>().Contains(args[2])))
			{
				Console.Error.WriteLine("usage: dotnet run --project example -- FILE PATTERN [German|English]");
				return 1;
			}

			TokenCounter counter = new TokenCounter(File.ReadAllText(args[0]));
			Console.WriteLine("Count of '" + args[1] + "' with regular expression:");
			Console.WriteLine(counter.CountTokens(args[1], TokenCounter.CountMethod.With_Regex));
			Console.WriteLine("Count of '" + args[1] + "' with IndexOf:");
			Console.WriteLine(counter.CountTokens(args[1], TokenCounter.CountMethod.Without_Regex));
			Console.WriteLine("Words without fill words:");
			Console.Write(counter.CountWordOccurance(true, false, TokenCounter.SpellLanguage.German));

			if (args.Length > 2)
			{
				TokenCounter.SpellLanguage language = Enum.Parse<TokenCounter.SpellLanguage>(args[2]);
				Console.WriteLine("Words without fill words after the " + language + " spell check:");
				Console.Write(counter.CountWordOccurance(true, true, language));
				Console.WriteLine("Corrected text:");
				Console.WriteLine(counter.InputString);
			}
			return 0;
		}
	}
}
