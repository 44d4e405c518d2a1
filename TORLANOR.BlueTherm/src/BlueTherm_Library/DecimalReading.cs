using System;
using System.Runtime.InteropServices;

namespace BlueTherm_Library	
{
	/// <summary>
	/// An object that can be used in place of a standard decimal value - when the probe is reading masked zero values, this object can be used instead to contain information about the masked reading
	/// </summary>
	[Guid("1206B3E9-CB5D-4F0D-9839-C0432D99C15D")]
	[ComVisible(false)]
	public class DecimalReading
	{
		/// <summary>
		/// The different types of error that can occur in our application. 
		/// </summary>
		public enum ErrorType
		{
			/// <summary>
			/// This reading has an undefined cause
			/// </summary>
			Unknown,

			/// <summary>
			/// This reading doesn't contain an error
			/// </summary>
			None,

			/// <summary>
			/// This reading has been masked to due an open circuit
			/// </summary>
			OpenCircuit,
			
			/// <summary>
			/// This reading has been masked due to cold junction error
			/// </summary>
			CJCError
		}

		private readonly decimal privateValue;
		
		private readonly ErrorType typeOfError;

		/// <summary>
		/// This field is not readonly only because IsError has a private setter. Nothing changes
		/// it after construction.
		/// </summary>
		private bool isError;
		
		/// <summary>
		/// Shows the value of this reading or the error that happened
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Error readings print the error type instead of the masked value.
			if (isError)
				return "ERROR - " + typeOfError.ToString();
			return privateValue.ToString();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DecimalReading"/> class.
		/// </summary>
		/// <param name="valueParameter">The value parameter.</param>
		/// <param name="isErrorParameter">if set to <c>true</c> [is error parameter].</param>
		/// <param name="typeOfErrorParameter">The type of error parameter.</param>
		public DecimalReading(decimal valueParameter, bool isErrorParameter,
				       ErrorType typeOfErrorParameter)
		{
			privateValue = valueParameter;
			isError = isErrorParameter;
			typeOfError = typeOfErrorParameter;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DecimalReading"/> class.
		/// </summary>
		/// <param name="valueParameter">The value parameter.</param>
		/// <param name="isErrorParameter">if set to <c>true</c> [is error parameter].</param>
		public DecimalReading(decimal valueParameter, bool isErrorParameter)
			: this(valueParameter, isErrorParameter, ErrorType.None)
		{
		}

		/// <summary>
		/// Gets the type of error that this object represents
		/// </summary>
		/// <value>The type of the error.</value>
		public ErrorType TypeOfError
		{
			get { return typeOfError; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is an error
		/// </summary>
		/// <value><c>true</c> if this instance is error; otherwise, <c>false</c>.</value>
		public bool IsError
		{
			get { return isError; }
			private set { isError = value; }
		}

		/// <summary>
		/// Performs an implicit conversion from this class to a decimal value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public static implicit operator decimal(DecimalReading value)
		{
			// The conversion ignores IsError and returns the masked value as is. A null reading
			// throws NullReferenceException.
			return value.privateValue;
		}
	}
}
