/*
 * Carries one value to print together with its timestamp, whether it is an average, and indexes
 * for notes and markers; the note and the marker list both start empty for callers to fill.
 */
using System;
using System.Collections.Generic;
using IxraRel.Services;

namespace IxraRel
{
    public class PrintableValue<T>
    {
        public int MarkerIndex { get; }
        public int NotesIndex { get; }
        public string Note { get; set; }
        public IList<ISet<MyLifeImageData>> Markers { get; }

        public PrintableValue(T value, bool isAverage, DateTime timeStamp, int notesIndex, int markerIndex)
        {
            Value = value;
            IsAverage = isAverage;
            Timestamp = timeStamp;
            NotesIndex = notesIndex;
            MarkerIndex = markerIndex;
            Note = "";
            Markers = new List<ISet<MyLifeImageData>>();
        }

        public bool IsAverage { get; }

        public T Value { get; }

        public DateTime Timestamp { get; }
    }
}
