/*
 * Saves a report for the given input to a named file in a chosen page format.
 */
using IxraRel.CommonDataModel;

namespace IxraRel {
    public interface IMyLifePdfReporter {
        void SaveReportToFile(PageFormat format, IReportInputData input, string fileName);
    }
}
