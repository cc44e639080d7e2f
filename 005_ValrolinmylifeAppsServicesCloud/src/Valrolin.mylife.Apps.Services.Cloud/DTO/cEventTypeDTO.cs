/*
 * Describes an event type for serialization: its value kind, value list, unit, labels, min and max
 * strings and icon bytes. It also provides a static field-by-field equality check that uses new to
 * hide the base ObjectsAreEqual.
 */
using System;
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO
{
	public class cEventTypeDTO : cDataTransferObjectBase
	{
		[DataMember(Name = "Id", IsRequired = true)]
		public int Id { get; set; }

		[DataMember(Name = "IsUserDefined", IsRequired = true)]
		public bool IsUserDefined { get; set; }

		[DataMember(Name = "ValueType", IsRequired = true)]
		public int ValueType { get; set; }

		[DataMember(Name = "ValueList", IsRequired = true)]
		public string ValueList { get; set; }

		[DataMember(Name = "Unit", IsRequired = true)]
		public string Unit { get; set; }

		[DataMember(Name = "Description", IsRequired = true)]
		public string Description { get; set; }

		[DataMember(Name = "DescriptionLabel", IsRequired = true)]
		public string DescriptionLabel { get; set; }

		[DataMember(Name = "MinValue", IsRequired = true)]
		public string MinValue { get; set; }

		[DataMember(Name = "MaxValue", IsRequired = true)]
		public string MaxValue { get; set; }

		[DataMember(Name = "EventIcon", IsRequired = true)]
		public byte[] EventIcon { get; set; }

		public static new bool ObjectsAreEqual(cEventTypeDTO poDevice1, cEventTypeDTO poDevice2)
		{
			// Same reference, or both null, is equal; exactly one null is not.
			if (Object.ReferenceEquals(poDevice1, poDevice2))
			{
				return true;
			}

			if ((Object.ReferenceEquals(poDevice1, null)) || (Object.ReferenceEquals(poDevice2, null)))
			{
				return false;
			}

			// Strings compare by value with ==. The icon arrays are not compared by reference.
			// They go through the base sequence helper with a plain byte comparer.
			if ((poDevice1.Id == poDevice2.Id) &&
				(poDevice1.IsUserDefined == poDevice2.IsUserDefined) &&
				(poDevice1.ValueType == poDevice2.ValueType) &&
				(poDevice1.ValueList == poDevice2.ValueList) &&
				(poDevice1.Unit == poDevice2.Unit) &&
				(poDevice1.Description == poDevice2.Description) &&
				(poDevice1.DescriptionLabel == poDevice2.DescriptionLabel) &&
				(poDevice1.MinValue == poDevice2.MinValue) &&
				(poDevice1.MaxValue == poDevice2.MaxValue) &&
				(ObjectsAreEqual(poDevice1.EventIcon, poDevice2.EventIcon, (a, b) => { return (a == b); })))
			{
				return true;
			}

			return false;
		}
	}
}
