using System;
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {
	/// <summary>
	/// Data transferobject for mobile application update
	/// </summary>
	public class cApplicationUpdateDTO : cDataTransferObjectBase	{

		/// <summary>
		/// Version string to represent version of application
		/// </summary>
		[DataMemberAttribute(Name = "Version")]
		public string Version { get; set; }

		/// <summary>
		/// Platform representation of application
		/// </summary>
		[DataMemberAttribute(Name = "Platform")]
		public int Platform { get; set; }

		/// <summary>
		/// SeverityId identification for application (optional, mandatory)
		/// </summary>
		[DataMemberAttribute(Name = "Severity")]
		public int Severity { get; set; }

		/// <summary>
		/// Additional information for application update
		/// </summary>
		[DataMemberAttribute(Name = "InfoText")]
		public string InfoText { get; set; }

		/// <summary>
		/// URL for application update installation
		/// </summary>
		[DataMemberAttribute(Name = "InstallURL")]
		public Uri InstallURL { get; set; }
	}
}
