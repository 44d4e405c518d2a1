using System;

namespace TORLANOR.BlueTherm
{
	/// <summary>
	/// Dummy attribute for platforms that don't support this attribute
	/// </summary>
	internal class CategoryAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CategoryAttribute"/> class.
		/// </summary>
		/// <param name="value">The value.</param>
		public CategoryAttribute(string value)
		{
			
		}
	}

	/// <summary>
	/// Dummy attribute for platforms that don't support this attribute
	/// </summary>
	internal class BrowsableAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BrowsableAttribute"/> class.
		/// </summary>
		/// <param name="value">if set to <c>true</c> [value].</param>
		public BrowsableAttribute(bool value)
		{
			
		}
	}

	/// <summary>
	/// Dummy attribute for platforms that don't support this attribute
	/// </summary>
	internal class DescriptionAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DescriptionAttribute"/> class.
		/// </summary>
		/// <param name="value">The value.</param>
		public DescriptionAttribute(string value)
		{
			
		}
	}
}
