/*
 * Appends hotline.conf section text to a StringBuilder the caller owns, so several configs can
 * write one after another into the same buffer; each line ends in "\r\n" and each statement is
 * tab-indented and closed by ";".
 */
namespace BRADERA.HXD.DOC
{
	using System;
	using System.Text;

	/// <summary>
	/// Writes the lines of a hotline.conf section, each ended by "\r\n".
	/// </summary>
	public class ConfigWriter
	{
		private StringBuilder		b;

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ConfigWriter(StringBuilder b)
		{
			this.b = b;
		}
		#endregion

		#region public メソッド
		public void StartCategory(string name)
		{
			b.Append(name + " {\r\n");
		}

		public void EndCategory()
		{
			// Context skips the ";" after "}" as a stray terminator, and the blank line separates
			// sections.
			b.Append("};\r\n\r\n");
		}

		public void WriteComment(string text)
		{
			b.Append("\t# " + text + "\r\n");
		}

		public void WriteProperty(string name, string value)
		{
			b.Append("\t" + name + " " + value + ";\r\n");
		}

		public void WriteQuoteProperty(string name, string value)
		{
			WriteProperty(name, "\"" + value + "\"");
		}

		public void WriteLine()
		{
			b.Append("\r\n");
		}
		#endregion
	}
}
