/*
 * Static string helpers used by the configuration classes, plus one WinForms helper that saves a
 * text box's selection to a file. ProcessQuoteArray hands its result to RemoveBrank, which passes
 * it on to ListToStrings. As a result, an input with no non-empty pieces comes back as null, not
 * as an empty array.
 */
namespace BRADERA.HXD.DOC
{
    using System;
	using System.Text;
	using System.Windows.Forms;
	using System.Collections;

	public class Support
	{
		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Support()
		{
		}
		#endregion

		#region public Static メソッド

			#region 文字列配列
			public static string ProcessQuote(string s)
			{
				string t;

				// Double quotes are removed and each ";" becomes "-". For example, "a;b" with
				// quotes becomes a-b. A null input throws.
				t = s.Replace("\"","");
				t = t.Replace(";","-"); 

				return t;
			}

			public static string[] ProcessQuoteArray(string s)
			{
				// For example, "a,,b," splits into {"a","","b",""} and comes back as {"a","b"}.
				// Pieces are not trimmed, so "a, b" keeps " b" with its leading space. A null
				// input throws.
				string[] t = s.Split(',');

				return RemoveBrank(t);
			}

			public static string[] ListToStrings(ArrayList list)
			{
				string [] tokens;

				// A null or empty list gives null. Any item that is not a string throws
				// InvalidCastException in the cast below.
				if (list == null || list.Count == 0) return null;

				tokens = new string[list.Count];

				for (int i=0; i<list.Count; i++)
				{
					tokens[i] = (string)list[i];
				}
				return tokens;
			}
			#endregion

			#region その他文字列操作  2006.06.18
			public static string WinPathToLinux(string path)
			{
				return path.Replace("\\","/");
			}

			// 空白を抜かしたstring配列を返す
			public static string[] RemoveBrank(string[] s)
			{
				if (s == null) return null;

				ArrayList res = new ArrayList();

				for (int i=0; i<s.Length; i++)
				{
					// Only exactly empty strings are dropped; " " is kept. A null element throws.
					if (!s[i].Equals(string.Empty))
						res.Add(s[i]);
				}

				return ListToStrings(res);
			}

			// 引き数一致したものがあるかを調べ、その位置を返す
			// 見つからない場合は -1 を返す
			public static int SearchText(string[] s,string match)
			{
				if (s == null) return -1;

				int pos = -1;

				for (int i=0; i<s.Length; i++)
				{
					// The comparison is case-insensitive through ToLower, and the first match
					// wins. A null match throws.
					if (s[i].ToLower().Equals(match.ToLower()))
					{
						pos = i;
						break;
					}
				}

				return pos;
			}
			#endregion

			#region TextBoxの選択テキストを保存する  2006.06.14
			// 選択中のテキストをtxtで保存
			public static void SaveSelectedText(TextBoxBase textBox)
			{
				// Without a selection, no dialog is shown.
				if (textBox.SelectionLength < 1)
					return;

				SaveFileDialog sfDialog = new SaveFileDialog();
				sfDialog.Filter = "txt files (*.txt)|*.txt" ;
				sfDialog.FilterIndex = 1 ;
				sfDialog.DefaultExt = "txt files | *.txt";
				sfDialog.RestoreDirectory = true ;

				if (sfDialog.ShowDialog() == DialogResult.OK && sfDialog.FileName.Length > 0)
				{
					try
					{	
						// The file is overwritten rather than appended to, and is written in the
						// system default encoding.
						using (System.IO.StreamWriter sw = new System.IO.StreamWriter(sfDialog.FileName,false,Encoding.Default))
						{
							sw.Write(textBox.SelectedText);
							sw.Flush();
						}
					}
					catch
					{
						// A write failure is reported to the user in a message box instead of
						// being thrown.
						MessageBox.Show("ファイル書き込みに失敗しました。","エラー",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					}	
				}
			}
			#endregion
		#endregion
	}
}
