namespace Valrolin.mylife.Apps.UI.Droid.Services
{
    /// <summary>
    /// Connection of an activity to the bounded service (cBoundedServiceConnection).
    /// </summary>
    public interface iBoundedService
    {
    }
}
