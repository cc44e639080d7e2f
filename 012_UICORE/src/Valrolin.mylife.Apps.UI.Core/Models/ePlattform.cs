namespace Valrolin.mylife.Apps.UI.Core.Models
{
    /// <summary>
    /// The platform iDeviceInformationService.getAppPlattform() names (this Android app gives 2, iOS 3).
    /// </summary>
    public enum ePlattform
    {
        /// <summary>
        /// Connected devices get their own value, apart from the 2 and 3 of the phone apps.
        /// </summary>
        ePlattformConnectedDevice = 4
    }
}
