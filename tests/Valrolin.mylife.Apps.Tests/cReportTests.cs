/*
 * Exercises the PDF report pipeline end to end. CreateInput builds a few days of glucose, insulin,
 * carb and exercise data, and CreateReporter wires the reporter to its diagram and page-element
 * services. The tests then check the written file, the drawn footer, input validation and the day
 * statistics. Every value list CreateInput makes is ordered newest first, across days and within
 * each day, because the reporter refuses a reversed list. The footer test renders into an
 * in-memory bitmap instead of a file, and the statistics test calls the diagram service directly
 * without producing a PDF.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using IxraRel;
using IxraRel.CommonDataModel;
using IxraRel.Services;
using SkiaSharp;
using Xunit;

namespace Valrolin.mylife.Apps.Tests
{
    public class cReportTests
    {
        // Saturday 2 March 2024 to Tuesday 5 March 2024: the weekly overview splits at Monday
        private static readonly DateTime mdStart = new DateTime(2024, 3, 2);

        /// <summary>
        /// Builds piDays days starting at mdStart. EndDate is the last second of the final day, so
        /// 4 days end one second before the fifth day would begin.
        /// </summary>
        private static ReportInputData CreateInput(int piDays)
        {
            // Reversed so the newest day comes first. Each per-day array below is also written
            // latest time first, which keeps every list in descending time order.
            var loDays = Enumerable.Range(0, piDays).Select(i => mdStart.AddDays(i)).Reverse().ToList();
            return new ReportInputData
            {
                StartDate = mdStart,
                EndDate = mdStart.AddDays(piDays).AddSeconds(-1),
                Patient = new Patient { FirstName = "Anna", FamilyName = "Muster", TargetBgLower = 70, TargetBgUpper = 180, LimitHypo = 65, LimitHyper = 250, TherapyType = TherapyType.Pump },
                Configuration = new StatisticsConfiguration { BgUnit = BgUnit.MgPerDeciliter, LanguageCode = "en" },
                BgValues = loDays.SelectMany(d => new[]
                {
                    new BgValue(200, d.AddHours(20), "after dinner", new[] { MyLifeMarkerType.PostMeal, MyLifeMarkerType.Stress }),
                    new BgValue(140, d.AddHours(12.5)),
                    new BgValue(100, d.AddHours(7)),
                    new BgValue(60, d.AddHours(3), "felt shaky", null)
                }).ToList(),
                BolusValues = loDays.SelectMany(d => new[] { new BolusValue(2, 4, 120, d.AddHours(19)), new BolusValue(4, d.AddHours(12), "pizza") }).ToList(),
                BasalrateValues = loDays.SelectMany(d => new[] { new BasalrateValue(0.5m, d.AddHours(12)), new BasalrateValue(1m, d) }).ToList(),
                CarbValues = loDays.SelectMany(d => new[] { new CarbValue(80, d.AddHours(19)), new CarbValue(60, d.AddHours(12)) }).ToList(),
                ExerciseDurationValues = loDays.Select(d => new ExerciseDurationValue(45, d.AddHours(17), "cycling")).ToList()
            };
        }

        /// <summary>
        /// Builds a new reporter and service graph on each call, so every test writes its report
        /// through its own objects.
        /// </summary>
        private static MyLifePdfReporter CreateReporter()
        {
            return new MyLifePdfReporter(new MyLifePdfReport(new DiagramDataService(new CalculationService()), new PageElementFactory(new ResourceService())));
        }

        [Fact]
        public void ReportIsWrittenWithASummaryPageAndOnePagePerWeek()
        {
            // A unique temp name keeps runs apart, and the finally block deletes the file even
            // when an assertion fails.
            string ltFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            try
            {
                CreateReporter().SaveReportToFile(PageFormat.DIN5008A4Portrait, CreateInput(4), ltFile);

                string ltPdf = File.ReadAllText(ltFile);
                Assert.StartsWith("%PDF", ltPdf);
                // Three page objects: the summary plus one page for each of the two weeks that the
                // four days span. The word boundary keeps the /Pages tree node from being counted.
                Assert.Equal(3, Regex.Matches(ltPdf, @"/Type\s*/Page\b").Count);
                Assert.Contains("/MediaBox [0 0 597 842]", ltPdf);
            }
            finally
            {
                File.Delete(ltFile);
            }
        }

        // the footer's right end, as drawn for the page number of the page count
        private static string FooterRightEnd(int piPage, int piPages)
        {
            var loLayout = new PageLayout(PageFormat.A4);
            SKRect loFooter = loLayout.PageFooter.AsSkRect();
            using (var loBitmap = new SKBitmap(loLayout.Width, loLayout.Height))
            using (var loCanvas = new SKCanvas(loBitmap))
            {
                loCanvas.Clear(SKColors.White);
                new PageElementFactory(new ResourceService()).CreatePageFooter(loCanvas, loFooter, piPage, piPages, new CultureInfo("en"), eCountryRestrictedURL.None);
                // Samples a 40 by 8 pixel block in the footer's bottom-right corner, column by
                // column. A dark pixel (red below 200) becomes '#' and any other a blank, giving a
                // 320-character picture by which two footers can be compared.
                return string.Concat(Enumerable.Range((int)loFooter.Right - 40, 40).SelectMany(x => Enumerable.Range((int)loFooter.Bottom - 8, 8).Select(y => loBitmap.GetPixel(x, y).Red < 200 ? '#' : ' ')));
            }
        }

        // the page number stands at the footer's right end: page 2's end is not page 3's (a footer with nothing there, or one number for every page, fails)
        [Fact]
        public void FooterShowsThePageNumberAtItsRightEnd()
        {
            Assert.NotEqual(FooterRightEnd(3, 3), FooterRightEnd(2, 3));
        }

        [Fact]
        public void UnsortedOrNegativeValuesAreRefused()
        {
            var loUnsorted = CreateInput(2);
            // Reversing makes the carb list oldest first, which is what triggers the 'descending'
            // message.
            loUnsorted.CarbValues = loUnsorted.CarbValues.Reverse().ToList();
            var loNegative = CreateInput(2);
            loNegative.ExerciseDurationValues = new[] { new ExerciseDurationValue(-5, mdStart.AddHours(9)) };
            string ltFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");

            Assert.Contains("descending", Assert.Throws<ArgumentException>(() => CreateReporter().SaveReportToFile(PageFormat.A4, loUnsorted, ltFile)).Message);
            Assert.Contains("negative", Assert.Throws<ArgumentException>(() => CreateReporter().SaveReportToFile(PageFormat.A4, loNegative, ltFile)).Message);
            // Both inputs are refused before anything is written, so the shared file name never
            // appears on disk.
            Assert.False(File.Exists(ltFile));
        }

        [Fact]
        public void DayStatisticsGiveAveragesAndTargetPercentages()
        {
            // one day: BG 60, 100, 140, 200 (target 70-180, hypo below 65); bolus 2+4 and 4 U;
            // basal 1 U/h until noon, then 0.5 U/h: 12 + 6 = 18 U
            var loService = new DiagramDataService(new CalculationService());
            var loInput = CreateInput(1);

            // 60, 100, 140 and 200 average 500 / 4 = 125. Only 60 is below the hypo limit of 65.
            // One of four readings below the target, two within and one above give 25, 50 and 25
            // percent.
            var loBg = loService.GetChartDataBg(loInput, loInput.StartDate, loInput.EndDate);
            Assert.Equal(125m, loBg.AverageBg);
            Assert.Equal(1, loBg.Hypo);
            Assert.Equal(new[] { 25m, 50m, 25m }, new[] { loBg.TargetPercentages.BelowTargetPercent, loBg.TargetPercentages.WithinTargetPercent, loBg.TargetPercentages.AboveTargetPercent });

            var loInsulin = loService.GetChartDataInsulin(loInput, loInput.StartDate, loInput.EndDate);
            Assert.Equal(10m, loInsulin.BolusPerDay);
            Assert.Equal(18m, loInsulin.BasalPerDay);
            Assert.Equal(28m, loInsulin.InsulinPerDay);
            // Bolus 10 plus basal 18 make 28 units. The basal share is 18 / 28 = 64.3 percent,
            // which the int cast truncates to 64.
            Assert.Equal(64, (int)loInsulin.BasalPercentage);
        }
    }
}
