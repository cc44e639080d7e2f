/*
 * Renders report input into a PDF at a path, using the given metadata and layout.
 */
using IxraRel.CommonDataModel;
using SkiaSharp;

namespace IxraRel {
    public interface IMyLifePdfReport {
        void Create(IReportInputData input, string path, SKDocumentPdfMetadata metadata, PageLayout layout);
    }
}
