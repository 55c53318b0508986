namespace BRADERA.HXD.DOC
{
	using System;

	/// <summary>
	/// Names the kind of value a setting holds ("UInt", "Int", "Quote", "String[]&amp;Quote", "Tracker").
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ValueTypeAttribute : Attribute
	{
		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ValueTypeAttribute(string type)
		{
		}
		#endregion
	}
}
