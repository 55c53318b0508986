/*
 * Moves text between LF line endings on disk and CRLF in memory. Load reads the whole file and
 * turns each "\n" into "\r\n", and Write turns each "\r\n" back into "\n" before writing. Load
 * reports any failure as null, while Write passes exceptions on to the caller.
 */
namespace BRADERA.HXD.DOC
{
	using System;
	using System.IO;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Reads and writes text files with Unix line endings.
	/// </summary>
	public class LinuxFile
	{
		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public LinuxFile()
		{
		}
		#endregion

		#region public メソッド
		public System.Text.StringBuilder Load(string path)
		{
			return this.Load(path,System.Text.Encoding.Default);
		}

		public System.Text.StringBuilder Load(string path, System.Text.Encoding encoding)
		{
			System.Text.StringBuilder b;

			//--
			try
			{
				// A missing file and an unreadable file both return null, so a caller cannot tell
				// the two apart.
				if (!System.IO.File.Exists(path))
					return null;
			}
			catch 
			{
				return null;
			}

			//--
			try
			{
				// FileShare.ReadWrite lets the file be read while another process has it open for
				// writing.
				using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
				{
					System.IO.StreamReader sr = new System.IO.StreamReader(fs ,encoding);

					b = new System.Text.StringBuilder(sr.ReadToEnd());

					sr.Close();

					return b.Replace("\n", "\r\n");
				}
			}
			catch 
			{
				return null;
			}
		}

		public void Write(string path, string content)
		{
			try
			{
				this.Write(path,content,System.Text.Encoding.Default);
			}
			catch(System.Exception e)
			{
				throw e;
			}
		}
		public void Write(string path, string content, System.Text.Encoding encoding)
		{
			try
			{
				// FileMode.Create truncates an existing file before the converted content is
				// written.
				using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite))
				{
					System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, encoding);

					sw.Write(content.Replace("\r\n", "\n"));

					sw.Close();
				}
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}
		#endregion
	}
}
