/*
 * Adds no state: each constructor forwards its message and, if supplied, an eCause value unchanged
 * to cCloudServiceExecutionException.
 */
namespace Valrolin.mylife.Apps.Services.Cloud.Exceptions {
	public class cTimeDifferenceException : cCloudServiceExecutionException {
		public cTimeDifferenceException(string ptMessage) : base(ptMessage) { }
		public cTimeDifferenceException(string ptMessage, eCause peCause) : base(ptMessage, peCause) { }
	}
}
