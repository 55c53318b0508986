/*
 * Exercises the static Support helpers on small inputs, and checks that SaveSelectedText returns
 * without prompting when a TextBox has no selection.
 */
namespace BRADERA.HXD.DOC.Tests
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using Xunit;

	[Collection("Forms")]
	public class SupportTests
	{
		[Fact]
		public void StringHelpers()
		{
			Assert.Equal("a-b", Support.ProcessQuote("\"a;b\""));
			Assert.Equal(new string[] { "a", " b" }, Support.ProcessQuoteArray("a,, b,"));
			Assert.Null(Support.ProcessQuoteArray(""));
			Assert.Null(Support.ListToStrings(new ArrayList()));
			Assert.Null(Support.RemoveBrank(null));
			Assert.Equal("c:/hxd/files", Support.WinPathToLinux("c:\\hxd\\files"));
			// SearchText ignores case and returns the first match, so "Spam" at index 1 wins over
			// "spam"; no match or a null array gives -1.
			Assert.Equal(1, Support.SearchText(new string[] { "a", "Spam", "spam" }, "SPAM"));
			Assert.Equal(-1, Support.SearchText(new string[] { "a" }, "b"));
			Assert.Equal(-1, Support.SearchText(null, "b"));
		}

		[Fact]
		public void SaveSelectedTextShowsNoDialogWithoutSelection()
		{
			using (TextBox box = new TextBox())
			{
				box.Text = "nothing selected";
				Support.SaveSelectedText(box);
			}
		}
	}
}
