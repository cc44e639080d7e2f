/*
 * Adds no state of its own: both constructors hand the message and, when one is given, the eCause
 * value straight to cCloudServiceExecutionException.
 */
using System.ServiceModel;

namespace Valrolin.mylife.Apps.Services.Cloud.Exceptions {
	public class NoSuchAuthTokenException : cCloudServiceExecutionException {
		public NoSuchAuthTokenException(string ptMessage) : base(ptMessage) { }
		public NoSuchAuthTokenException(string ptMessage, eCause peCause) :
			base(ptMessage, peCause) { }
	}
}
