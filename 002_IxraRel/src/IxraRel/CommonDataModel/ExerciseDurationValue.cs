/*
 * Holds an integer exercise duration with its timestamp and an optional note.
 */
using System;

namespace IxraRel.CommonDataModel
{
    public class ExerciseDurationValue : MedicalValue<int>
    {
        public ExerciseDurationValue(int value, DateTime timestamp, string note = null) : base(value, timestamp, note)
        {
        }
    }
}
