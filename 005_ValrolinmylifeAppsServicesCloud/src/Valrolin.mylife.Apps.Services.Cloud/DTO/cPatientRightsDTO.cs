/*
 * Carries one patient's access record for serialization: patient, owner and user ids, an email for
 * a new patient, a short access value and three status flags. It has no behaviour of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO
{
	public class cPatientRightsDTO : cDataTransferObjectBase
	{
		[DataMember(Name = "OnlinePatientId")]
		public Guid OnlinePatientId { get; set; }

		/// <summary>
		/// Obsolete only raises compiler warnings for code that uses the property; it stays a data
		/// member and is still serialized.
		/// </summary>
		[Obsolete("not needed - the user id must be already known when calling the auth service")]
		[DataMember(Name = "OnlineUserId")]
		public Guid OnlineUserId { get; set; }

		[DataMember(Name = "EmailNewPatient")]
		public string EmailNewPatient { get; set; }

		[DataMember(Name = "OwnerId")]
		public Guid OwnerId { get; set; }

		[DataMember(Name = "Access")]
		public short Access { get; set; }

		[DataMember(Name = "NotExisting")]
		public Boolean NotExisting { get; set; }

		[DataMember(Name = "IsNew")]
		public Boolean IsNew { get; set; }

		[DataMember(Name = "NotDeleted")]
		public Boolean NotDeleted { get; set; }
	}
}
