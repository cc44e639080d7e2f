/*
 * Holds the outcome of an operation on timeslots: a success flag, an error text and the resulting
 * timeslot list.
 */
using System.Collections.Generic;

namespace Valrolin.mylife.Apps.UI.Core
{
    public class cResult
    {
        public cResult(bool pbSuccess, string ptError, List<iTimeslotValidateable> pcolList)
        {
            IsSuccessful = pbSuccess;
            Error = ptError;
            Timeslots = pcolList;
        }

        /// <summary>
        /// Error stays null with this constructor.
        /// </summary>
        public cResult(bool pbSuccess, List<iTimeslotValidateable> pcolList)
        {
            IsSuccessful = pbSuccess;
            Timeslots = pcolList;
        }

        public bool IsSuccessful { set; get; }

        public string Error { set; get; }

        public List<iTimeslotValidateable> Timeslots { set; get; }
    }
}
