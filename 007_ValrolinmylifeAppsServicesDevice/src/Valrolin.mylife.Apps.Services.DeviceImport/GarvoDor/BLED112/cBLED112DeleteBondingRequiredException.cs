namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor.BLED112
{
	using System;

	/// <summary>
	/// Exception that tells us we need to remove the bond
	/// </summary>
	class cBLED112DeleteBondingRequiredException : Exception
	{
		/// <summary>
		/// Message is copied from the wrapped command exception, which stays available as
		/// InnerException.
		/// </summary>
		public cBLED112DeleteBondingRequiredException(cBLED112CommandException poInnerException)
			: base(poInnerException.Message, poInnerException)
		{
		}
	}
}
