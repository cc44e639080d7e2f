using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {
	[DataContract]
	public class cDataTransferObjectBase {
		/// <summary>
		/// fast cloning using memberwiseClone
		/// this will perform a shallow copy which is normally sufficient for dtos
		/// in case of a problem implement clone in the derived class
		/// </summary>
		public virtual object Clone() {
			// Shallow copy: list and other reference members are shared with the original, so
			// changing a copied list also changes the source.
			return MemberwiseClone();
		}

		/// <summary>
		/// cloning for derived types
		/// </summary>
		public virtual T Clone<T>() {
			// Throws InvalidCastException unless T is the runtime type or a base of it.
			return (T)Clone();
		}

		/// <summary>
		/// Compares element by element, in order, and lengths must match. Two nulls or the same
		/// instance are equal; null against any sequence, even an empty one, is not.
		/// </summary>
		public static bool ObjectsAreEqual<T>(IEnumerable<T> poObj1, IEnumerable<T> poObj2, Func<T, T, bool> poComparer) {
			if (poObj1 == poObj2) {
				return true;
			}

			if (poObj1 == null || poObj2 == null) {
				return false;
			}

			using (IEnumerator<T> loRunner1 = poObj1.GetEnumerator()) {
				using (IEnumerator<T> loRunner2 = poObj2.GetEnumerator()) {
					bool lbHasNext1 = loRunner1.MoveNext();
					bool lbHasNext2 = loRunner2.MoveNext();
					while (lbHasNext1 && lbHasNext2) {
						if (!poComparer(loRunner1.Current, loRunner2.Current)) {
							return false;
						}
						lbHasNext1 = loRunner1.MoveNext();
						lbHasNext2 = loRunner2.MoveNext();
					}
					// One sequence ran out before the other, so the lengths differ.
					if (lbHasNext1 || lbHasNext2) {
						return false;
					}
				}
			}
			return true;
		}

		public static bool ObjectsAreEqual<T>(IEnumerable<T> poObj1, IEnumerable<T> poObj2)
				where T : IComparable {
			// Uses Equals; CompareTo is never called, despite the IComparable constraint.
			return ObjectsAreEqual(poObj1, poObj2, (poElement1, poElement2) => poElement1.Equals(poElement2));
		}

		public static bool ObjectsAreEqual<T>(Nullable<T> poObj1, Nullable<T> poObj2)
				where T : struct {
			// Two nulls are equal; null against any value, including 0, is not.
			if ((poObj1 == null && poObj2 == null) || (poObj1.Equals(poObj2))) {
				return true;
			} else {
				return false;
			}
		}
	}
}
