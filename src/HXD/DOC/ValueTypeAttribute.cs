namespace BRADERA.HXD.DOC
{
	using System;

	/// <summary>
	/// Names the kind of value a setting holds ("UInt", "Int", "Quote", "String[]&amp;Quote", "Tracker").
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ValueTypeAttribute : Attribute
	{
		private string				type;

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ValueTypeAttribute(string type)
		{
			this.type = type;
		}
		#endregion

		public string Type
		{
			get { return type; }
		}
	}
}
