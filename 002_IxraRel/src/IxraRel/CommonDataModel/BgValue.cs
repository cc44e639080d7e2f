/*
 * Holds an integer blood glucose reading with its timestamp, an optional note and optional
 * markers.
 */
using System;
using System.Collections.Generic;

namespace IxraRel.CommonDataModel
{
    public class BgValue : MedicalValue<int>
    {
        public BgValue(int value, DateTime timeStamp, string note = null, IEnumerable<MyLifeMarkerType> markers = null) : base(value, timeStamp, note)
        {
            Markers = markers;
        }

        /// <summary>
        /// Lets callers give markers without a note; it passes a null note on.
        /// </summary>
        public BgValue(int value, DateTime timeStamp, IEnumerable<MyLifeMarkerType> markers) : this(value, timeStamp, null, markers)
        {
        }

        public IEnumerable<MyLifeMarkerType> Markers { get; }
    }
}
