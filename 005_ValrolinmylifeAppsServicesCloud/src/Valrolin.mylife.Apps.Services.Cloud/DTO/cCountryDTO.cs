/*
 * Carries one country record for serialization: an id, a display name, a two-letter code, a
 * registration flag and two URL strings, with no behaviour of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO
{
	public class cCountryDTO : cDataTransferObjectBase
	{
		[DataMember(Name = "Id")]
		public Int32 Id { get; set; }

		[DataMember(Name = "Name")]
		public string Name { get; set; }

		/// <summary>
		/// Serialized under the name IsoAlpha2, not the property name IsoAlpha.
		/// </summary>
		[DataMember(Name = "IsoAlpha2")]
		public string IsoAlpha { get; set; }

		[DataMember(Name = "AllowRegistration")]
		public Boolean AllowRegistration { get; set; }

		[DataMember(Name = "ServiceUrl")]
		public string ServiceUrl { get; set; }

		[DataMember(Name = "LoginUrl")]
		public string LoginUrl { get; set; }
	}
}
