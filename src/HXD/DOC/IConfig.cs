namespace BRADERA.HXD.DOC
{
	using System;
	using System.Text;

	/// <summary>
	/// One section of hotline.conf: read from a Context, written to a StringBuilder.
	/// </summary>
	public interface IConfig
	{
		/// <summary>
		/// Called after the section name and "{" are taken; reads through the closing "}".
		/// </summary>
		void Parse(Context context);

		/// <summary>
		/// Appends the section, opened by StartCategory, to b.
		/// </summary>
		StringBuilder Save(StringBuilder b);
	}
}
