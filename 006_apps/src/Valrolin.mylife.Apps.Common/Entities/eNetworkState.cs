/*
 * Network connection states a device can report, with fixed numeric values.
 */
namespace Valrolin.mylife.Apps.Common.Entities
{
	public enum eNetworkState
	{
		None = 0,
		Indeterminate = 1,
		Cellular = 2,
		Wifi = 3
	}
}
