/*
 * Holds the "strings" section of hotline.conf: four format strings with defaults. Each setter
 * passes its input through Support.ProcessQuote, so stored values have no double quotes and have
 * each ";" replaced by "-". Parse reads key and value tokens until "}", skipping the value of any
 * unknown key. Save writes all four values back as quoted properties.
 */
namespace BRADERA.HXD.DOC
{
	using System;
	using System.Text;

	/// <summary>
	/// Strings settings of hotline.conf.
	/// </summary>
	public class StringsConfig : IConfig
	{
		private string				news_divider = "_________________________________________________________";
		private string				news_time_format	= "(%c):";
		/// <summary>
		/// The default has a real carriage return at the start and printf-style % fields, which the
		/// saved comment warns must keep their number and order. The defaults are not passed
		/// through ProcessQuote.
		/// </summary>
		private string				chat_format = "\r%13.13s:  %s";
		private string				chat_opt_format		= "\r *** %s %s";

		[ValueType("Quote")]
		public string News_divider
		{
			get { return news_divider; }
			// For example, "\"(%c):\"" is stored as (%c): and a;b is stored as a-b. A null value
			// throws from ProcessQuote's Replace call.
			set { news_divider = Support.ProcessQuote(value); }
		}

		[ValueType("Quote")]
		public string News_time_format
		{
			get { return news_time_format; }
			set { news_time_format = Support.ProcessQuote(value); }
		}

		[ValueType("Quote")]
		public string Chat_format
		{
			get { return chat_format; }
			set { chat_format = Support.ProcessQuote(value); }
		}

		[ValueType("Quote")]
		public string Chat_opt_format
		{
			get { return chat_opt_format; }
			set { chat_opt_format = Support.ProcessQuote(value); }
		}

		/// <summary>
		/// Parse the hotline configuration file "strings:" section.
		/// </summary>
		public void Parse(Context context)
		{
			string token;

			while ((token = context.NextToken()) != null)
			{
				// A closing brace ends the section. Any token other than the four keys is followed
				// by one value token, which is skipped.
				if (token.Equals("}"))
					break;

				switch (token)
				{
					////////////////////////////////////////////////////////////////////////////////
					case "news_divider":
						News_divider = context.NextToken();
						break;

					////////////////////////////////////////////////////////////////////////////////
					case "news_time_format":
						News_time_format = context.NextToken();
						break;

					////////////////////////////////////////////////////////////////////////////////
					case "chat_format":
						Chat_format = context.NextToken();
						break;
					////////////////////////////////////////////////////////////////////////////////
					case "chat_opt_format":
						Chat_opt_format = context.NextToken();
						break;

					//--
					default:
						context.NextToken();
						break;
				}
			}
		}

		/// <summary>
		/// Save the strings config file.
		/// </summary>
		public StringBuilder Save(StringBuilder b)
		{
			ConfigWriter c = new ConfigWriter(b);

			c.StartCategory("strings");

			//--------------------------------------------------------------------------------------
			c.WriteComment("dont change the number and order of the %");

			// The values are held without quotes; adding quotes on output is left to
			// WriteQuoteProperty.
			c.WriteQuoteProperty("news_divider",News_divider);
			c.WriteQuoteProperty("news_time_format",News_time_format);
			c.WriteQuoteProperty("chat_format",Chat_format);
			c.WriteQuoteProperty("chat_opt_format",Chat_opt_format);

			//--

			c.EndCategory();

			return b;
		}
	}
}
