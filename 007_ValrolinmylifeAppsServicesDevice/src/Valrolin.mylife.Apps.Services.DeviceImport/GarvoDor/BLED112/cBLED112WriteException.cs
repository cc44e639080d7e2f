/*
 * Exception that reports a failed write with both codes from a cWriteCommandStatus: the command
 * status goes to the base exception and the data status is kept in WriteStatus.
 */
namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor.BLED112
{
    public class cBLED112WriteException : cBLED112CommandException
	{
		public int WriteStatus { get; private set; }

	    public cBLED112WriteException(eBLED112ErrorSubject peErrorSubject, cBLED112Wrapper.cWriteCommandStatus poStatus)
			: base(peErrorSubject, poStatus.CommandStatus, GetMessage(peErrorSubject), GetLogMessage(peErrorSubject, poStatus))
		{
			WriteStatus = poStatus.DataStatus;
		}
	    /// <summary>
	    /// Builds three lines: error subject, command status, data status.
	    /// </summary>
	    private static string GetLogMessage(eBLED112ErrorSubject peErrorSubject, cBLED112Wrapper.cWriteCommandStatus poStatus)
	    {
            string tNewLine = System.Environment.NewLine;
            return "Could not write data to the Garvodor: " + peErrorSubject + tNewLine +
                "Command status: " + poStatus.CommandStatus + tNewLine +
                "Data status: " + poStatus.DataStatus;
	    }

	}
}
