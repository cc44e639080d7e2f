/*
 * Carries a user Guid and an auth token string, serialized under the names UserId and AuthToken.
 */
using System;
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {
	public class cAuthDTO : cDataTransferObjectBase	{

		[DataMemberAttribute(Name = "UserId")]
		public Guid UserId { get; set; }

		[DataMemberAttribute(Name = "AuthToken")]
		public string AuthToken { get; set; }
	}
}
