namespace Valrolin.mylife.Apps.Services.Common.Entities
{
	/// <summary>
	/// To categorize the different user rights
	/// </summary>
	public enum eUserAccess :  short
	{
		/// <summary>
		/// User without access rights
		/// </summary>
		NONE         = 0,
		/// <summary>
		/// User just having read access 
		/// </summary>
		READ         = 1,
		/// <summary>
		/// User having read-write access rights
		/// </summary>
		READ_WRITE   = 2
	}
}
