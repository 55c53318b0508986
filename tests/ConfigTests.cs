/*
 * Checks how Context splits hotline.conf text into tokens, and how the three section configs parse
 * it, refuse bad numbers and write it back. Most config tests parse a hand-written section and
 * assert the stored values. They then pass the object through RoundTrip, which saves it, reparses
 * the output into a fresh instance and checks that nothing is lost.
 */
namespace BRADERA.HXD.DOC.Tests
{
	using System;
	using System.Collections;
	using System.Text;
	using Xunit;

	/// <summary>
	/// The tracker, spam and strings sections, read through Context and written through ConfigWriter.
	/// </summary>
	public class ConfigTests
	{
		// 読んで保存し、もう一度読む
		private static T RoundTrip<T>(T config) where T : IConfig, new()
		{
			string text = config.Save(new StringBuilder()).ToString();
			Context context = new Context(text);
			T again = new T();

			// Save must emit exactly one section: its name is the text before the first space,
			// then "{" follows, and after Parse nothing may remain, so Parse has to consume
			// through the closing "}".
			Assert.Equal(text.Substring(0, text.IndexOf(' ')), context.NextToken());
			Assert.Equal("{", context.NextToken());
			again.Parse(context);
			Assert.Null(context.NextToken());
			return again;
		}

		[Fact]
		public void ContextSplitsStatementsSectionsAndComments()
		{
			// Quotes shield ";" and "#", and a comment after ";" is skipped like whitespace. An
			// empty value yields "", and a comment inside a statement is dropped up to the newline
			// while the next word joins the same statement.
			Context context = new Context("# top\r\nspam {\r\n\tkey \"a; b # c\", d; # note\r\n\tpassword ;\r\n\tmulti # x\r\n value;\r\n};\r\n");
			string[] expected = { "spam", "{", "key", "\"a; b # c\", d", "password", "", "multi", "value", "}" };

			foreach (string token in expected)
				Assert.Equal(token, context.NextToken());
			Assert.Null(context.NextToken());
		}

		[Fact]
		public void SpamReadsNumbersKeepsOldOnBadOneAndSaves()
		{
			SpamConfig spam = new SpamConfig();

			// The unknown key is ignored, "-4" and "x" are refused so the earlier values stay, and
			// Parse stops at "}", so the trailing conn_max 9 is never read.
			spam.Parse(new Context("\tconn_max 3;\r\n\tunknown 1 2;\r\n\tchat_count -4;\r\n\tchat_time x;\r\n\tmessagebot \"by\", \"spam bot\";\r\n};\r\nconn_max 9;"));

			Assert.Equal("3", spam.Conn_max);
			Assert.Equal("15", spam.Chat_count);
			Assert.Equal("5", spam.Chat_time);
			Assert.Equal(new string[] { "\"by\"", " \"spam bot\"" }, spam.Messagebot);

			SpamConfig again = RoundTrip(spam);
			Assert.Equal("3", again.Conn_max);
			Assert.Equal(spam.Messagebot, again.Messagebot);
			Assert.Contains("\tmessagebot \"by\", \"spam bot\";\r\n", spam.Save(new StringBuilder()).ToString());
		}

		[Fact]
		public void StringsTakesQuotesOffAndPutsThemBack()
		{
			StringsConfig strings = new StringsConfig();

			strings.Parse(new Context("news_divider \"==;==\"; news_time_format \"[%c] #1\";\r\nchat_format \"%s: %s\";\r\n}"));

			Assert.Equal("==-==", strings.News_divider);
			Assert.Equal("[%c] #1", strings.News_time_format);
			Assert.Equal("%s: %s", strings.Chat_format);
			Assert.Contains("\tnews_time_format \"[%c] #1\";\r\n", strings.Save(new StringBuilder()).ToString());

			StringsConfig again = RoundTrip(strings);
			Assert.Equal("==-==", again.News_divider);
			Assert.Equal("[%c] #1", again.News_time_format);
			Assert.Equal(strings.Chat_opt_format, again.Chat_opt_format);
		}

		[Fact]
		public void TrackerReadsValuesAndTrackersList()
		{
			TrackerConfig tracker = new TrackerConfig();

			tracker.Parse(new Context("name \"My Server\";\r\ndescription \"hi\";\r\ntrackers one.example.org, id:pw@two.example.org;\r\ninterval -1;\r\nnusers -5;\r\npassword \"pw\";\r\n}"));

			Assert.Equal("My Server", tracker.Name);
			Assert.Equal("hi", tracker.Description);
			// -1 is refused for interval, leaving 240, while nusers keeps -5.
			Assert.Equal("240", tracker.Interval);
			Assert.Equal("-5", tracker.Nusers);
			Assert.Equal("pw", tracker.Password);
			Assert.Equal(new ArrayList { "one.example.org", " id:pw@two.example.org" }, tracker.Trackers);
			Assert.Contains("\ttrackers one.example.org, id:pw@two.example.org;\r\n", tracker.Save(new StringBuilder()).ToString());

			TrackerConfig again = RoundTrip(tracker);
			Assert.Equal(tracker.Trackers, again.Trackers);
			Assert.Equal("-5", again.Nusers);

			// An empty trackers list and a non-numeric nusers both leave the earlier values.
			again.Parse(new Context("trackers ;\r\nnusers x;\r\n}"));
			Assert.Equal(tracker.Trackers, again.Trackers);
			Assert.Equal("-5", again.Nusers);
		}
	}
}
