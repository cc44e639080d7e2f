namespace Valrolin.mylife.Apps.Services.Cloud
{
    using System.Threading.Tasks;

    /// <summary>
    /// The URL comes back as a plain string, not as a validated Uri.
    /// </summary>
    public interface iWebServiceHostAddressProvider
    {
        /// <summary>
        /// Returns the url of the web service host
        /// </summary>
        Task<string> GetWebServiceUrl();
    }
}
