/*
 * Describes a message box to show and holds ProcessCallback, a public field that receives the
 * chosen eMessageBoxResult.
 */
using System;

namespace Valrolin.mylife.Apps.Services.DeviceImport.Models
{
    public class cDialogMessage
    {
        public object MessageBoxOwner { get; set; }
        public eMessageBoxButton Button { get; set; }
        public string Caption { get; set; }
        public string Content { get; set; }
        public eMessageBoxImage Image { get; set; }
        public Action<eMessageBoxResult> ProcessCallback;
    }
}
