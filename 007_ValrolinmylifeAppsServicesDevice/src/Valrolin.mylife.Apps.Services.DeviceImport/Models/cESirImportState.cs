/*
 * Names the stages an import passes through, from initialization through reading to saving.
 */
namespace Valrolin.mylife.Apps.Services.DeviceImport.Models
{
    public enum eImportState
    {
        Initialized,
        Ready,
        InitializeReadingData,
        ReadingData,
        DataHasBeenRead,
        ReadingDataFinished,
        Saving
    }
}
