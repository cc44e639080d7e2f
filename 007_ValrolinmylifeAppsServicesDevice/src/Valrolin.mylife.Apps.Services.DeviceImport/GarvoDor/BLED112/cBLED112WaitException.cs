/*
 * A BLED112 command exception for a failed wait. The first constructor takes its error code from
 * the wait handle's last value, which may be null.
 */
namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor.BLED112
{
	public class cBLED112WaitException : cBLED112CommandException
	{
		public cBLED112WaitException(eBLED112ErrorSubject peBLED112ErrorSubject, cCallbackWaitHandle<int> poWaitHandle)
			: this(peBLED112ErrorSubject, cCallbackWaitHandle<int>.GetLastValueNullable<int>(poWaitHandle))
		{
		}

		public cBLED112WaitException(eBLED112ErrorSubject peBLED112ErrorSubject, int? piErrorCode = null)
			: base(peBLED112ErrorSubject, piErrorCode)
		{
		}
	}
}
