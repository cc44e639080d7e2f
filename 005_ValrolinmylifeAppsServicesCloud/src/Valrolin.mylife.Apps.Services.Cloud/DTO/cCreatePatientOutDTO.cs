using System;
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {
	/// <summary>
	/// Returned after a profile is created. Only the member name marks the server time as UTC; the
	/// Kind is not set here.
	/// </summary>
	public class cCreatePatientOutDTO : cDataTransferObjectBase {
		/// <summary>
		/// Identification of user in the database
		/// </summary>
		[DataMemberAttribute(Name = "OnlinePatientId")]
		public Guid OnlinePatientId { get; set; }

		/// <summary>
		/// User who created the profile in cloud
		/// </summary>
		[DataMemberAttribute(Name = "OnlineUserId")]
		public Guid OnlineUserId { get; set; }

		/// <summary>
		/// Server Date and Time after creation of profile
		/// </summary>
		[DataMemberAttribute(Name = "ServerDateTimeAfterCreationUTC")]
		public DateTime ServerDateTimeAfterCreationUTC { get; set; }
	}
}
