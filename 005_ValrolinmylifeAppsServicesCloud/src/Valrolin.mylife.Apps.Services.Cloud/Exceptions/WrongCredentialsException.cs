/*
 * Adds no state: each constructor forwards its message and, if supplied, an eCause value unchanged
 * to cCloudServiceExecutionException.
 */
namespace Valrolin.mylife.Apps.Services.Cloud.Exceptions {
	public class WrongCredentialsException : cCloudServiceExecutionException {
		public WrongCredentialsException(string ptMessage) : base(ptMessage) { }
		public WrongCredentialsException(string ptMessage, eCause peCause) :
			base(ptMessage, peCause) { }
	}
}
