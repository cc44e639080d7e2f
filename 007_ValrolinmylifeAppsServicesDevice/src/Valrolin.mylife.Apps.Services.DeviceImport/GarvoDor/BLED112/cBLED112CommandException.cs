/*
 * Represents a failed BLED112 command as an exception that carries an error subject and an
 * optional numeric error code. The public constructors build two texts from these and pass both to
 * the loggable base exception: a user message, made by formatting the translated pump readout
 * error with the subject, and a log message. The protected constructor lets subclasses pass their
 * own texts.
 */
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor.BLED112
{
	#region $using section

	using System;

	#endregion $using section

	public class cBLED112CommandException : cLoggableException
	{
		public eBLED112ErrorSubject ErrorSubject { get; private set; }
		public int? ErrorCode { get; private set; }


		#region $constructors section

		protected cBLED112CommandException(eBLED112ErrorSubject peErrorSubject, int? piErrorCode,
			string ptMsg, string ptLogMsg)
			: base(ptMsg, ptLogMsg)
		{
			this.ErrorSubject = peErrorSubject;
			this.ErrorCode = piErrorCode;
		}

		public cBLED112CommandException(eBLED112ErrorSubject peErrorSubject)
			: this(peErrorSubject, null)
		{
		}

		public cBLED112CommandException(eBLED112ErrorSubject peErrorSubject, int? piErrorCode)
			: this(peErrorSubject, piErrorCode, GetMessage(peErrorSubject), GetLogMessage(peErrorSubject, piErrorCode))
		{
		}

		#endregion $constructors section
		
		#region $methods section

		protected static string GetMessage(eBLED112ErrorSubject peErrorSubject)
		{
			return string.Format(MylifeTranslation.Err_ReadingOutPump, peErrorSubject);
		}

		private static string GetLogMessage(eBLED112ErrorSubject peErrorSubject, int? piErrorCode)
		{
			// A null code is logged as "not specified" instead of an empty value.
			return "error subject: " + peErrorSubject + Environment.NewLine + "error code: " + (piErrorCode == null ? "not specified" : piErrorCode.ToString());
		}

		#endregion $methods section
	}
}
