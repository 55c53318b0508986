/*
 * Checks that LinuxFile stores CRLF text with bare "\n" line ends, restores "\r\n" on Load, and
 * returns null from Load once the file is gone.
 */
namespace BRADERA.HXD.DOC.Tests
{
	using System;
	using System.IO;
	using Xunit;

	public class LinuxFileTests
	{
		[Fact]
		public void WriteStoresNewlinesAndLoadGivesCrLf()
		{
			string path = Path.GetTempFileName();
			LinuxFile file = new LinuxFile();

			try
			{
				file.Write(path, "a {\r\n};\r\n");
				Assert.Equal("a {\n};\n", File.ReadAllText(path));
				Assert.Equal("a {\r\n};\r\n", file.Load(path).ToString());
			}
			finally
			{
				File.Delete(path);
			}
			Assert.Null(file.Load(path));
		}
	}
}
