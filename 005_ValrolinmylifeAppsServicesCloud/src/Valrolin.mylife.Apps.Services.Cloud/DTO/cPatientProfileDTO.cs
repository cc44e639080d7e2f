/*
 * Carries a patient's glucose report thresholds and day-period time ranges as a data contract. It
 * can compare two profiles field by field and serialize itself to an XML string. The thresholds
 * come in tiers: excellent, good and satisfactory, plus poor for frequency. ObjectsAreEqual checks
 * every property declared here, so a new one must be added there too. Serialize uses
 * DataContractSerializer, so properties without [DataMember] are left out of the output.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO
{
	/// <summary>
	/// With [DataContract], DataContractSerializer writes only [DataMember] properties, each under
	/// the Name given in its attribute.
	/// </summary>
	[DataContract]
	public class cPatientProfileDTO : cDataTransferObjectBase
	{
		[DataMember(Name = "PatientId")]
		public Guid PatientId { get; set; }

		/// <summary>
		/// The average-glucose tiers are strings, not numbers. Nothing orders one tier against
		/// another, and equality is exact text, so "7.0" and "7" differ.
		/// </summary>
		[DataMember(Name = "AvBloodGlucoseReadingExcellentSmallerThan")]
		public string AvBloodGlucoseReadingExcellentSmallerThan { get; set; }

		[DataMember(Name = "AvBloodGlucoseReadingGoodSmallerThan")]
		public string AvBloodGlucoseReadingGoodSmallerThan { get; set; }

		[DataMember(Name = "AvBloodGlucoseReadingSatisfactorySmallerThan")]
		public string AvBloodGlucoseReadingSatisfactorySmallerThan { get; set; }

		/// <summary>
		/// Frequency tiers are plain ints compared with ==; nothing checks that the tiers are in
		/// order.
		/// </summary>
		[DataMember(Name = "FrequencyBgExcellentGreaterThan")]
		public int FrequencyBgExcellentGreaterThan { get; set; }

		[DataMember(Name = "FrequencyBgGoodGreaterThan")]
		public int FrequencyBgGoodGreaterThan { get; set; }

		[DataMember(Name = "FrequencyBgSatisfactoryGreaterThan")]
		public int FrequencyBgSatisfactoryGreaterThan { get; set; }

		[DataMember(Name = "FrequencyBgPoorGreaterThan")]
		public int FrequencyBgPoorGreaterThan { get; set; }

		[DataMember(Name = "GlucoseHyper")]
		public string GlucoseHyper { get; set; }

		[DataMember(Name = "GlucoseTargetLower")]
		public string GlucoseTargetLower { get; set; }

		[DataMember(Name = "GlucoseTargetUpper")]
		public string GlucoseTargetUpper { get; set; }

        /// <summary>
        /// Like the other glucose limits, this is compared as exact text.
        /// </summary>
        [DataMember(Name = "GlucoseHYPO")]
        public string GlucoseHYPO { get; set; }

		[DataMember(Name = "AvNumberOfHyposExcellentSmallerThan")]
		public int AvNumberOfHyposExcellentSmallerThan { get; set; }

		[DataMember(Name = "AvNumberOfHyposGoodSmallerThan")]
		public int AvNumberOfHyposGoodSmallerThan { get; set; }

		[DataMember(Name = "AvNumberOfHyposSatisfactorySmallerThan")]
		public int AvNumberOfHyposSatisfactorySmallerThan { get; set; }

		/// <summary>
		/// Decimal == compares values, so 1.0m equals 1.00m even though their scale differs.
		/// </summary>
		[DataMember(Name = "StandardDeviationExcellentSmallerThan")]
		public decimal StandardDeviationExcellentSmallerThan { get; set; }

		[DataMember(Name = "StandardDeviationGoodSmallerThan")]
		public decimal StandardDeviationGoodSmallerThan { get; set; }

		[DataMember(Name = "StandardDeviationSatisfactorySmallerThan")]
		public decimal StandardDeviationSatisfactorySmallerThan { get; set; }

        /// <summary>
        /// Compared as exact text, so two strings naming the same IDs in a different form compare
        /// unequal.
        /// </summary>
        [DataMember(Name = "TrackedEventTypeIDs")]
        public string TrackedEventTypeIDs { get; set; }

		/// <summary>
		/// Each day period is a From and To pair of longs, compared with ==; nothing here checks
		/// From against To.
		/// </summary>
		[DataMember(Name = "NightTimeRangeFrom")]
		public long NightTimeRangeFrom { get; set; }

		[DataMember(Name = "NightTimeRangeTo")]
		public long NightTimeRangeTo { get; set; }

		[DataMember(Name = "BeforeBreakfastTimeRangeFrom")]
		public long BeforeBreakfastTimeRangeFrom { get; set; }

		[DataMember(Name = "BeforeBreakfastTimeRangeTo")]
		public long BeforeBreakfastTimeRangeTo { get; set; }

		[DataMember(Name = "AfterBreakfastTimeRangeFrom")]
		public long AfterBreakfastTimeRangeFrom { get; set; }

		[DataMember(Name = "AfterBreakfastTimeRangeTo")]
		public long AfterBreakfastTimeRangeTo { get; set; }

		[DataMember(Name = "BeforeLunchTimeRangeFrom")]
		public long BeforeLunchTimeRangeFrom { get; set; }

		[DataMember(Name = "BeforeLunchTimeRangeTo")]
		public long BeforeLunchTimeRangeTo { get; set; }

		[DataMember(Name = "AfterLunchTimeRangeFrom")]
		public long AfterLunchTimeRangeFrom { get; set; }

		[DataMember(Name = "AfterLunchTimeRangeTo")]
		public long AfterLunchTimeRangeTo { get; set; }

		[DataMember(Name = "BeforeDinnerTimeRangeFrom")]
		public long BeforeDinnerTimeRangeFrom { get; set; }

		[DataMember(Name = "BeforeDinnerTimeRangeTo")]
		public long BeforeDinnerTimeRangeTo { get; set; }

		[DataMember(Name = "AfterDinnerTimeRangeFrom")]
		public long AfterDinnerTimeRangeFrom { get; set; }

		[DataMember(Name = "AfterDinnerTimeRangeTo")]
		public long AfterDinnerTimeRangeTo { get; set; }

		/// <summary>
		/// Compared last in ObjectsAreEqual, alongside the data fields.
		/// </summary>
		[DataMember(Name = "Id")]
		public int Id { get; set; }

		/// <summary>
		/// The new modifier hides the base method. This overload is chosen only when called through
		/// cPatientProfileDTO.
		/// </summary>
		public static new bool ObjectsAreEqual(cPatientProfileDTO poProfile1, cPatientProfileDTO poProfile2)
		{
			// Same reference, or both null, is equal; exactly one null is not.
			if (Object.ReferenceEquals(poProfile1, poProfile2))
			{
				return true;
			}

			if ((Object.ReferenceEquals(poProfile1, null)) || (Object.ReferenceEquals(poProfile2, null)))
			{
				return false;
			}

			// The order of comparisons only affects how soon a mismatch stops the check. Every
			// property declared in this class is covered.
			return (
				(poProfile1.PatientId == poProfile2.PatientId) &&
				(poProfile1.AvBloodGlucoseReadingExcellentSmallerThan == poProfile2.AvBloodGlucoseReadingExcellentSmallerThan) &&
				(poProfile1.AvBloodGlucoseReadingGoodSmallerThan == poProfile2.AvBloodGlucoseReadingGoodSmallerThan) &&
				(poProfile1.AvBloodGlucoseReadingSatisfactorySmallerThan == poProfile2.AvBloodGlucoseReadingSatisfactorySmallerThan) &&
				(poProfile1.FrequencyBgExcellentGreaterThan == poProfile2.FrequencyBgExcellentGreaterThan) &&
				(poProfile1.FrequencyBgGoodGreaterThan == poProfile2.FrequencyBgGoodGreaterThan) &&
				(poProfile1.FrequencyBgSatisfactoryGreaterThan == poProfile2.FrequencyBgSatisfactoryGreaterThan) &&
				(poProfile1.FrequencyBgPoorGreaterThan == poProfile2.FrequencyBgPoorGreaterThan) &&
				(poProfile1.GlucoseHyper == poProfile2.GlucoseHyper) &&
				(poProfile1.GlucoseTargetLower == poProfile2.GlucoseTargetLower) &&
				(poProfile1.GlucoseTargetUpper == poProfile2.GlucoseTargetUpper) &&
				(poProfile1.AvNumberOfHyposExcellentSmallerThan == poProfile2.AvNumberOfHyposExcellentSmallerThan) &&
				(poProfile1.AvNumberOfHyposGoodSmallerThan == poProfile2.AvNumberOfHyposGoodSmallerThan) &&
				(poProfile1.AvNumberOfHyposSatisfactorySmallerThan == poProfile2.AvNumberOfHyposSatisfactorySmallerThan) &&
				(poProfile1.StandardDeviationExcellentSmallerThan == poProfile2.StandardDeviationExcellentSmallerThan) &&
				(poProfile1.StandardDeviationGoodSmallerThan == poProfile2.StandardDeviationGoodSmallerThan) &&
				(poProfile1.StandardDeviationSatisfactorySmallerThan == poProfile2.StandardDeviationSatisfactorySmallerThan) &&
				(poProfile1.TrackedEventTypeIDs == poProfile2.TrackedEventTypeIDs) &&
				(poProfile1.GlucoseHYPO == poProfile2.GlucoseHYPO) &&
				(poProfile1.NightTimeRangeFrom == poProfile2.NightTimeRangeFrom) &&
				(poProfile1.NightTimeRangeTo == poProfile2.NightTimeRangeTo) &&
				(poProfile1.BeforeBreakfastTimeRangeFrom == poProfile2.BeforeBreakfastTimeRangeFrom) &&
				(poProfile1.BeforeBreakfastTimeRangeTo == poProfile2.BeforeBreakfastTimeRangeTo) &&
				(poProfile1.AfterBreakfastTimeRangeFrom == poProfile2.AfterBreakfastTimeRangeFrom) &&
				(poProfile1.AfterBreakfastTimeRangeTo == poProfile2.AfterBreakfastTimeRangeTo) &&
				(poProfile1.BeforeLunchTimeRangeFrom == poProfile2.BeforeLunchTimeRangeFrom) &&
				(poProfile1.BeforeLunchTimeRangeTo == poProfile2.BeforeLunchTimeRangeTo) &&
				(poProfile1.AfterLunchTimeRangeFrom == poProfile2.AfterLunchTimeRangeFrom) &&
				(poProfile1.AfterLunchTimeRangeTo == poProfile2.AfterLunchTimeRangeTo) &&
				(poProfile1.BeforeDinnerTimeRangeFrom == poProfile2.BeforeDinnerTimeRangeFrom) &&
				(poProfile1.BeforeDinnerTimeRangeTo == poProfile2.BeforeDinnerTimeRangeTo) &&
				(poProfile1.AfterDinnerTimeRangeFrom == poProfile2.AfterDinnerTimeRangeFrom) &&
				(poProfile1.AfterDinnerTimeRangeTo == poProfile2.AfterDinnerTimeRangeTo) &&
                (poProfile1.Id == poProfile2.Id));
		}

		public string Serialize()
		{
			// Builds a new serializer on each call, for exactly this type.
			var loSerializer = new DataContractSerializer(typeof(cPatientProfileDTO));
			var loSB = new StringBuilder();
			// The using block disposes the writer, which flushes its buffered XML into loSB before
			// ToString runs. Reading loSB inside the block could return incomplete text.
			using (XmlWriter loWriter = XmlWriter.Create(loSB))
			{
				loSerializer.WriteObject(loWriter, this);
			}

			// The XML declaration written to a StringBuilder names utf-16, because the text is
			// held in a .NET string.
			return loSB.ToString();
		}
	}
}
