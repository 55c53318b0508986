/*
 * Copies the tracker, spam and strings sections of one hotline.conf into another file, in that
 * fixed order, and drops every other section. Main walks the top-level tokens of one Context,
 * hands each known section to its IConfig and skips the rest, then saves all three into one
 * StringBuilder that is written to the file and echoed.
 */
namespace BRADERA.Example
{
	using System;
	using System.Text;
	using BRADERA.HXD.DOC;

	/// <summary>
	/// Reads the tracker, spam and strings sections of a hotline.conf and writes them to another file.
	/// Usage: Example.exe IN OUT
	/// </summary>
	public class Example
	{
		public static int Main(string[] args)
		{
			// Exit codes: 2 for wrong arguments, 1 when the input cannot be read, 0 on success.
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: Example.exe IN OUT");
				return 2;
			}

			LinuxFile file = new LinuxFile();
			StringBuilder text = file.Load(args[0]);

			if (text == null)
			{
				Console.Error.WriteLine("cannot read " + args[0]);
				return 1;
			}

			IConfig[] configs = new IConfig[] { new TrackerConfig(), new SpamConfig(), new StringsConfig() };
			string[] names = new string[] { "tracker", "spam", "strings" };
			Context context = new Context(text.ToString());
			string token;

			//-- 三つのセクションを読み、ほかは } まで飛ばす
			while ((token = context.NextToken()) != null)
			{
				int i = Array.IndexOf(names, token);

				// Drops the "{" after a section name so Parse starts at the first statement; Parse
				// then reads through the section's closing "}".
				context.NextToken();

				if (i >= 0)
					configs[i].Parse(context);
				else
					while ((token = context.NextToken()) != null && !token.Equals("}")) ;
			}

			StringBuilder b = new StringBuilder();

			foreach (IConfig config in configs)
				config.Save(b);

			file.Write(args[1], b.ToString());
			Console.Write(b.ToString());

			return 0;
		}
	}
}
