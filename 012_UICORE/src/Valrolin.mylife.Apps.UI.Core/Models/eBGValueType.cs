/*
 * Lists three BG value kinds: REGULAR as 0, then LOW 1 and HIGH 2.
 */
namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public enum eBGValueType
    {
        REGULAR = 0,
        LOW,
        HIGH,
    }
}
