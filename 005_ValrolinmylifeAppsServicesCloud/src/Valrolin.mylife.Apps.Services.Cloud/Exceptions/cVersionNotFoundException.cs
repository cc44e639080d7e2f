/*
 * Adds no state: each constructor forwards its message and, if supplied, an eCause value unchanged
 * to cCloudServiceExecutionException.
 */
namespace Valrolin.mylife.Apps.Services.Cloud.Exceptions {
	public class cVersionNotFoundException : cCloudServiceExecutionException {
		public cVersionNotFoundException(string ptMessage) : base(ptMessage) { }
		public cVersionNotFoundException(string ptMessage, eCause peCause) : base(ptMessage, peCause) { }
	}
}
