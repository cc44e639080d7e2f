/*
 * Writes a PDF report to a file by building fixed SkiaSharp PDF metadata, validating the input,
 * deriving a page layout from the requested format and passing all of these to the injected report
 * to render. The constructor rejects a null report, so SaveReportToFile uses it without a further
 * check.
 */
using IxraRel.CommonDataModel;
using System;
using SkiaSharp;
using IxraRel.Services;

namespace IxraRel
{
    public class MyLifePdfReporter : IMyLifePdfReporter
    {
        private readonly IMyLifePdfReport report;

        public MyLifePdfReporter(IMyLifePdfReport report)
        {
            if (report == null)
            {
                throw new ArgumentException("argument must not be null", nameof(report));
            }

            this.report = report;
        }

        public void SaveReportToFile(PageFormat format, IReportInputData input, string fileName)
        {
            // Creation and Modified each read DateTime.Now separately, in local time, so they can
            // differ slightly.
            var metadata = new SKDocumentPdfMetadata
            {
                Author = "Example Medical Ltd",
                Creation = DateTime.Now,
                Creator = "mylife App",
                Keywords = "Example Medical Ltd, MyLife App, mylife App Report",
                Modified = DateTime.Now,
                Producer = "mylife App",
                Subject = "mylife App Report",
                Title = "mylife App Report"
            };

            var validationService = new ValidationService();

            // Validation runs before any layout or rendering, so the report only receives input
            // once this call has returned.
            validationService.Validate(input);

            var pageLayout = new PageLayout(format);

            this.report.Create(input, fileName, metadata, pageLayout);
        }
    }
}
