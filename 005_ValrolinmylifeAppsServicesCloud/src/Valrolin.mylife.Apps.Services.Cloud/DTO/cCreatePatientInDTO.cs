using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {
	/// <summary>
	/// Input for creating a patient profile. BirthDate carries no DateTimeKind rule here.
	/// </summary>
	public class cCreatePatientInDTO : cDataTransferObjectBase {
		/// <summary>
		/// First Name of user
		/// </summary>
		[DataMemberAttribute(Name = "FirstName")]
		public string FirstName { get; set; }

		/// <summary>
		/// Last Name of user
		/// </summary>
		[DataMemberAttribute(Name = "LastName")]
		public string LastName { get; set; }

		/// <summary>
		/// Birthdate of user
		/// </summary>
		[DataMemberAttribute(Name = "BirthDate")]
		public DateTime BirthDate { get; set; }
	}
}
