namespace BRADERA.HXD.DOC
{
	using System;
	using System.Text;

	/// <summary>
	/// Splits the text of hotline.conf into tokens: a section name, "{" and "}",
	/// and for each statement ended by ";" its first word, then the rest of it.
	/// </summary>
	public class Context
	{
		private string				text;
		private int					pos = 0;
		private string				rest = null;

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Context(string text)
		{
			this.text = text;
		}
		#endregion

		#region public メソッド
		/// <summary>
		/// Gives the next token, or null at the end of the text.
		/// </summary>
		public string NextToken()
		{
			// A statement always yields two tokens, first word then rest. rest may be "", as in
			// "password ;", and is still returned because only null means none is pending.
			string token = rest;

			if (token != null)
			{
				rest = null;
				return token;
			}

			//-- 空白、コメント、余った ; を飛ばす
			while (pos < text.Length && (Char.IsWhiteSpace(text[pos]) || text[pos] == ';' || text[pos] == '#'))
			{
				if (text[pos] == '#')
					SkipComment();
				else
					pos++;
			}
			if (pos >= text.Length)
				return null;

			if (text[pos] == '{' || text[pos] == '}')
				return text[pos++].ToString();

			//-- ; { } まで読む（引用符の中はそのまま）
			StringBuilder s = new StringBuilder();
			bool quote = false;

			while (pos < text.Length)
			{
				char c = text[pos];

				// Quote marks stay in the token, and ";", "{", "}" and "#" inside quotes are kept
				// as text.
				if (c == '"')
					quote = !quote;
				else if (!quote && c == '#')
				{
					// SkipComment stops on the "\n", so the newline is kept as a space inside the
					// statement.
					SkipComment();
					continue;
				}
				else if (!quote && (c == ';' || c == '{' || c == '}'))
					break;

				s.Append(c);
				pos++;
			}

			string statement = s.ToString().Trim();

			//-- セクション名
			if (pos < text.Length && text[pos] == '{')
				return statement;

			// Only ";" is consumed. A "}" ending a statement stays for the next call, so "a b}"
			// gives "a", "b", "}".
			if (pos < text.Length && text[pos] == ';')
				pos++;

			//-- 最初の語と残り
			int i = 0;
			while (i < statement.Length && !Char.IsWhiteSpace(statement[i]))
				i++;

			rest = statement.Substring(i).Trim();

			return statement.Substring(0, i);
		}
		#endregion

		#region private メソッド
		// 行末までのコメントを飛ばす
		private void SkipComment()
		{
			// Stops on "\n" rather than past it, so the newline is skipped as whitespace.
			while (pos < text.Length && text[pos] != '\n')
				pos++;
		}
		#endregion
	}
}
