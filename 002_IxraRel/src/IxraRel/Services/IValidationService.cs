/*
 * Single-method contract that validates report input data.
 */
using IxraRel.CommonDataModel;

namespace IxraRel.Services {
    public interface IValidationService {
        void Validate(IReportInputData reportInputData);
    }
}
