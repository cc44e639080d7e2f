/*
 * Gives fixed point coordinates for each block of a printed report page, at 72 units per inch,
 * chosen by page format: A4 has its own sizes and margins, and every other format shares a second
 * set. Each element property builds a new PageLayoutElement on every read, so a caller may change
 * the returned object without changing the layout. Values derived from other elements, such as the
 * timeline chart's top, are recomputed from the current getters on each read. Many element
 * positions are fixed numbers that ignore the format; widths spanning the margins, the footer, the
 * insulin blocks and the small weekly elements shift with it.
 */
using SkiaSharp;

namespace IxraRel
{
    public class PageLayout : IPageLayout
    {
        private PageFormat pageFormat;

        public PageLayout(PageFormat pageFormat)
        {
            this.pageFormat = pageFormat;
        }

        public int Dpi => 72;

        /// <summary>
        /// Page size in points: A4 is 597 wide and 842 high, and any other format is 612 by 792.
        /// </summary>
        public int Height => pageFormat == PageFormat.A4 ? 842 : 792;
        public int Width => pageFormat == PageFormat.A4 ? 597 : 612;
        public int MarginTop => 23;
        public int MarginBottom => 23;
        public int MarginLeft => pageFormat == PageFormat.A4 ? 34 : 41;
        public int MarginRight => pageFormat == PageFormat.A4 ? 34 : 41;
        public int SpaceBetweenTimeLineCharts => pageFormat == PageFormat.A4 ? 15 : 12;

        /// <summary>
        /// Spans the printable width between the margins, e.g. 597 - (34 + 34) = 529 on A4 and 612
        /// - (41 + 41) = 530 otherwise.
        /// </summary>
        public IPageLayoutElement PageHeader => new PageLayoutElement
        {
            Width = Width - (MarginLeft + MarginRight),
            Height = 48,
            X = MarginLeft,
            Y = MarginTop
        };

        /// <summary>
        /// Rests on the bottom margin, so on A4 its top is 842 - 23 - 28 = 791.
        /// </summary>
        public IPageLayoutElement PageFooter => new PageLayoutElement
        {
            Width = Width - (MarginLeft + MarginRight),
            Height = 28,
            X = MarginLeft,
            Y = Height - MarginBottom - 28
        };

        public IPageLayoutElement BgSectionHeading => new PageLayoutElement
        {
            Width = Width - (MarginLeft + MarginRight),
            Height = 28,
            X = MarginLeft,
            Y = 75
        };

        public IPageLayoutElement BgDonutChart => new PageLayoutElement
        {
            Width = 209,
            Height = 136,
            X = MarginLeft,
            Y = 126
        };

        public IPageLayoutElement BgTable => new PageLayoutElement
        {
            Width = 172,
            Height = 74,
            X = 299,
            Y = 188
        };

        public IPageLayoutElement BgScatterGraph => new PageLayoutElement
        {
            Width = 528,
            Height = 260,
            X = MarginLeft,
            Y = 278
        };


        /// <summary>
        /// The insulin blocks are the only full-page elements whose top depends on the format,
        /// sitting 23 or 24 points higher on the non-A4 page.
        /// </summary>
        public IPageLayoutElement InsulinSectionHeading => pageFormat == PageFormat.A4
            ? new PageLayoutElement
            {
                Width = Width - (MarginLeft + MarginRight),
                Height = 28,
                X = MarginLeft,
                Y = 587
            }
            : new PageLayoutElement
            {
                Width = Width - (MarginLeft + MarginRight),
                Height = 28,
                X = MarginLeft,
                Y = 564
            };


        public IPageLayoutElement InsulinDonutChart => pageFormat == PageFormat.A4
            ? new PageLayoutElement
            {
                Width = 209,
                Height = 136,
                X = MarginLeft,
                Y = 623
            }
            : new PageLayoutElement
            {
                Width = 209,
                Height = 136,
                X = MarginLeft,
                Y = 600
            };

        public IPageLayoutElement InsulinTable => pageFormat == PageFormat.A4
            ? new PageLayoutElement
            {
                Width = 172,
                Height = 57,
                X = 299,
                Y = 703
            }
            : new PageLayoutElement
            {
                Width = 172,
                Height = 57,
                X = 299,
                Y = 679
            };

        public IPageLayoutElement WeeklyOverviewSectionHeading => new PageLayoutElement
        {
            Width = Width - (MarginLeft + MarginRight),
            Height = 28,
            X = MarginLeft,
            Y = 75
        };

        public IPageLayoutElement BgDonutChartSmall => new PageLayoutElement
        {
            Width = 142,
            Height = 62,
            X = MarginLeft,
            Y = 126
        };

        /// <summary>
        /// Integer division halves the page width, so the left edge is 597 / 2 - 99 = 199 on A4 and
        /// 207 otherwise.
        /// </summary>
        public IPageLayoutElement BgTableSmall => new PageLayoutElement
        {
            Width = 100,
            Height = 51,
            X = Width / 2 - 99,
            Y = 135
        };

        /// <summary>
        /// Truncated to whole points: 597 * 0.52 = 310.44 becomes 310 on A4, and 612 * 0.52 gives
        /// 318 otherwise.
        /// </summary>
        public IPageLayoutElement InsulinDonutChartSmall => new PageLayoutElement
        {
            Width = 142,
            Height = 62,
            X = (int) (Width * 0.52),
            Y = 126
        };

        /// <summary>
        /// Aligned to the right margin: 597 - 34 - 115 = 448 on A4.
        /// </summary>
        public IPageLayoutElement InsulinTableSmall => new PageLayoutElement
        {
            Width = 115,
            Height = 51,
            X = Width - MarginRight - 115,
            Y = 135
        };

        /// <summary>
        /// Placed 20 points below the small Bg donut chart, at 126 + 62 + 20 = 208 whatever the
        /// format.
        /// </summary>
        public IPageLayoutElement TimeLineChart => new PageLayoutElement
        {
            Width = 530,
            Height = 100,
            X = MarginLeft,
            Y = BgDonutChartSmall.Y + BgDonutChartSmall.Height + 20
        };

        /// <summary>
        /// Fixed coordinates that follow neither the format nor the margins.
        /// </summary>
        public IPageLayoutElement TimeLineChartNote => new PageLayoutElement
        {
            Width = 470,
            Height = 7,
            X = 63,
            Y = 92
        };

        public IPageLayoutElement TimeLineChartMarker => new PageLayoutElement
        {
            Width = 71,
            Height = 14,
            X = 63,
            Y = 90
        };
    }
}
