/*
 * Holds the "tracker" section of hotline.conf: server name, description, refresh interval,
 * reported user count, password and the list of trackers. Parse reads key and value tokens until
 * "}", and the setters keep the old value when a number does not parse or a list is null. Save
 * first joins Trackers into one comma-separated string. It then writes name, description, trackers
 * (only when that string is not empty), interval, nusers and password in that order.
 */
namespace BRADERA.HXD.DOC
{
	using System;
	using System.Collections;
	using System.Text;

	/// <summary>
	/// Tracker settings of hotline.conf.
	/// </summary>
	public class TrackerConfig : IConfig
	{
		private string				name = "name";
		private string				description = "description";
		private string				interval = "240";
		/// <summary>
		/// The default of -1 passes the Nusers check because that setter uses signed Int32.
		/// </summary>
		private string				nusers = "-1";
		private string				password = "";
		private ArrayList			trackers = new ArrayList();

		// signaled to trackers, preceded by an @
		[ValueType("Quote")]
		public string Name
		{
			get { return name; }
			set { name = Support.ProcessQuote(value); }
		}

		// server description string
		[ValueType("Quote")]
		public string Description
		{
			get { return description; }
			set { description = Support.ProcessQuote(value); }
		}

		// number is seconds between tracker refreshes
		[ValueType("UInt")]
		public string Interval
		{
			get { return interval; }
			set
			{
				// Interval must parse as an unsigned 32-bit value. "-5", "abc" or null leaves the
				// old interval in place.
				try { UInt32.Parse(value); }
				catch
				{
					return;
				}
				interval = value;
			}
		}

		// -1 for real number of users at refresh time

		[ValueType("Int")]
		public string Nusers
		{
			get { return nusers; }
			set
			{
				// Int32 accepts negatives, so -1 can be stored; non-numbers and values outside the
				// Int32 range are ignored.
				try { Int32.Parse(value); }
				catch
				{
					return;
				}
				nusers = value;
			}
		}

		// password for tracker, (optional)
		[ValueType("Quote")]
		public string Password
		{
			get { return password; }
			set { password = Support.ProcessQuote(value); }
		}

		// trackers to refresh (optional)
		[ValueType("Tracker")]
		public ArrayList Trackers
		{
			get { return trackers; }
			// A null value keeps the old list. The list is held by reference, so later changes
			// made through the caller's ArrayList show up here.
			set { if (value != null) trackers = value; }
		}

		/// <summary>
		/// Parse the hotline configuration file for tracker settings.
		/// </summary>
		public void Parse(Context context)
		{
			string token;

			while ((token = context.NextToken()) != null)
			{
				if (token.Equals("}"))
					break;

				switch (token)
				{
					////////////////////////////////////////////////////////////////////////////////
					case "name":
						Name = context.NextToken();
						break;

					////////////////////////////////////////////////////////////////////////////////
					case "description":
						Description = context.NextToken();
						break;

					////////////////////////////////////////////////////////////////////////////////
					case "interval":
						Interval = context.NextToken();
						break;

					////////////////////////////////////////////////////////////////////////////////
					case "nusers":
						Nusers = context.NextToken();
						break;

					////////////////////////////////////////////////////////////////////////////////
					case "password":
						Password = context.NextToken();
						break;

					////////////////////////////////////////////////////////////////////////////////
					case "trackers":
						// ProcessQuoteArray gives null when the value has no non-empty pieces, and
						// in that case the existing Trackers list is kept.
						string[] list = Support.ProcessQuoteArray(context.NextToken());
						if (list != null) Trackers = new ArrayList(list);

						break;

					//--
					default:
						context.NextToken();
						break;
				}
			}
		}

		/// <summary>
		/// Save the tracker config.
		/// </summary>
		public StringBuilder Save(StringBuilder b)
		{
			#region trackerの変換
			string tok = string.Empty;
			// ListToStrings returns null for an empty list, so tok stays empty. Any item that is
			// not a string throws InvalidCastException here.
			string[] ss = Support.ListToStrings(Trackers);
			if (ss != null)
			{
				for (int i=0; i<ss.Length; i++)
				{
					tok += ss[i] + ",";
				}
				// A non-null ss has at least one element, so tok ends with a comma that can be
				// removed. For example, {"id:pw@host1","id:pw@host2"} gives
				// "id:pw@host1,id:pw@host2", while {""} gives "," and then "", so the trackers
				// line is skipped.
				tok = tok.Remove(tok.Length-1,1);
			}
			#endregion

			ConfigWriter c = new ConfigWriter(b);

			c.StartCategory("tracker");

			//--------------------------------------------------------------------------------------
			c.WriteComment("name of server");

			c.WriteQuoteProperty("name", Name);
			c.WriteLine();

			//--------------------------------------------------------------------------------------
			c.WriteComment("escription of server");

			c.WriteQuoteProperty("description", Description);
			c.WriteLine();

			//--------------------------------------------------------------------------------------
			if (tok != string.Empty)
			{
				c.WriteComment("trackers to send info to, format is: id:password@tracker1, id:password@tracker2, ...");

				c.WriteProperty("trackers",tok);
				c.WriteLine();
			}

			//--------------------------------------------------------------------------------------
			c.WriteComment("send server info to tracker every <interval> seconds");

			c.WriteProperty("interval",Interval);
			c.WriteLine();

			//--------------------------------------------------------------------------------------
			c.WriteComment("number of users to send to tracker, -1 is real number of users");

			c.WriteProperty("nusers",Nusers);
			c.WriteLine();

			//--------------------------------------------------------------------------------------
			c.WriteComment("password for tracker server");

			// The password is written even when it is empty. It is the last entry, so no blank
			// line follows it before the category closes.
			c.WriteQuoteProperty("password", Password);

			c.EndCategory();

			return b;
		}
	}
}
