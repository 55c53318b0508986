/*
 * Holds the "spam" section of hotline.conf as strings, using defaults until parsed values replace
 * them. Parse reads key and value tokens from a Context until "}" or the end of the tokens,
 * passing each value through a property setter. A setter that gets an invalid value keeps the
 * value it already had. Save writes the same keys back through ConfigWriter with explanatory
 * comments. Values are kept as text, so an accepted value is written back exactly as it was read.
 */
namespace BRADERA.HXD.DOC
{
	using System;
	using System.Text;

	/// <summary>
	/// Spam and flood settings of hotline.conf.
	/// </summary>
	public class SpamConfig : IConfig
	{
		private string				conn_max        = "5";
		private string				chat_count      = "15";
		private string				chat_time       = "5";
		private string[]			messagebot      = new string[] { "message delivered by", "message was delivered by", "all new hotline mass" };

		// 一つのipアドレスから接続できる数
		[ValueType("UInt")]
		public string Conn_max
		{
			get { return conn_max; }
			set
			{
				#region 値チェック
				// UInt32.Parse rejects null, negatives, non-digits and anything above 4294967295.
				// The catch then returns, so "-1" or "abc" leaves the old value in place.
				try { UInt32.Parse(value); }
				catch { return; }
				#endregion

				conn_max = value;
			}
		}
		// ゲストユーザが送れるチャット数の上限
		[ValueType("UInt")]
		public string Chat_count
		{
			get { return chat_count; }
			set
			{
				#region 値チェック
				try { UInt32.Parse(value); }
				catch { return; }
				#endregion

				chat_count = value;
			}
		}
		// Chat_countの単位時間（sec）
		[ValueType("UInt")]
		public string Chat_time
		{
			get { return chat_time; }
			set
			{
				#region 値チェック
				try { UInt32.Parse(value); }
				catch { return; }
				#endregion

				chat_time = value;
			}
		}
		// BOTメッセージの拒絶文字列
		[ValueType("String[]&Quote")]
		public string[] Messagebot
		{
			get { return messagebot; }
			// A null value keeps the old array. ProcessQuoteArray returns null when every
			// comma-separated piece is empty, so an empty entry leaves the defaults in place.
			set { if (value != null) messagebot = value; }
		}

		/// <summary>
		/// Parse the hotline configuration file for spam and flood settings.
		/// </summary>
		public void Parse(Context context)
		{
			string token;

			while ((token = context.NextToken()) != null)
			{
				// A closing brace ends this section and returns control to the caller.
				if (token.Equals("}"))
					break;

				switch (token)
				{
					//--

					////////////////////////////////////////////////////////////////////////////////
					case "conn_max":
						Conn_max = context.NextToken();
						break;

					////////////////////////////////////////////////////////////////////////////////
					case "chat_count":
						Chat_count = context.NextToken();
						break;

					////////////////////////////////////////////////////////////////////////////////
					case "chat_time":
						Chat_time = context.NextToken();
						break;

					////////////////////////////////////////////////////////////////////////////////
					case "messagebot":
						// The value is split on commas only, so a phrase that contains a comma
						// comes back as two entries.
						Messagebot = Support.ProcessQuoteArray(context.NextToken());
						break;

					//--
					default:
						// The value token of an unknown key is consumed so the next token read is
						// again a key. This relies on each key having exactly one value token.
						context.NextToken();
						break;
				}
			}
		}

		/// <summary>
		/// Save the hotline configuration file for spam and flood.
		/// </summary>
		public StringBuilder Save(StringBuilder b)
		{
			ConfigWriter c = new ConfigWriter(b);

			c.StartCategory("spam");

			//--------------------------------------------------------------------------------------
			c.WriteComment("maximum number of connections for each address");

			c.WriteProperty("conn_max", Conn_max);
			c.WriteLine();

			//--------------------------------------------------------------------------------------
			c.WriteComment("users without can_spam access can only");
			c.WriteComment("send <chat_count> lines of chat in <chat_time> seconds");

			c.WriteProperty("chat_count", Chat_count);
			c.WriteProperty("chat_time", Chat_time);
			c.WriteLine();

			//--------------------------------------------------------------------------------------
			c.WriteComment("kick any guest sending a message with this string");
			string tok = string.Empty;
			// The entries are joined with commas and the trailing comma is dropped. For example,
			// {"a","b"} becomes "a,b," and then "a,b". An empty array leaves tok empty, and the
			// messagebot line is not written at all.
			for (int i=0; i<Messagebot.Length; i++)
			{
				tok += Messagebot[i] + ",";
			}
			if (tok != string.Empty)
				c.WriteProperty("messagebot",tok.Remove(tok.Length-1,1));

			//--------------------------------------------------------------------------------------

			c.EndCategory();

			return b;
		}
	}// SpamConfig
}// BRADERA.HXD.DOC
