/*
 * Message box settings plus a Result property holding the button outcome as an eMessageBoxResult.
 */
namespace Valrolin.mylife.Apps.Services.DeviceImport.Models
{
    public class cDialogMessageEventArgs
    {
        public eMessageBoxButton Button { get; set; }
        public string Caption { get; set; }
        public string Content { get; set; }
        public eMessageBoxImage Image { get; set; }
        public eMessageBoxResult Result { get; set; }
    }
}
