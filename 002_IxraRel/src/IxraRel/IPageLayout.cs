/*
 * Describes page geometry in integer units: size, resolution, margins, spacing between timeline
 * charts, and a placed element for each drawn block. Each element property matches a page element
 * factory drawing method by name. For example, BgDonutChartSmall pairs with
 * CreateBgDonutChartSmall.
 */
namespace IxraRel {
    public interface IPageLayout {
        int Dpi { get; }
        int Height { get; }
        int MarginBottom { get; }
        int MarginLeft { get; }
        int MarginRight { get; }
        int MarginTop { get; }

        int SpaceBetweenTimeLineCharts { get; }

        int Width { get; }

        IPageLayoutElement PageHeader { get; }
        IPageLayoutElement PageFooter { get; }

        IPageLayoutElement BgSectionHeading { get; }
        IPageLayoutElement BgDonutChart { get; }
        IPageLayoutElement BgTable { get; }
        IPageLayoutElement BgScatterGraph { get; }

        IPageLayoutElement BgDonutChartSmall { get; }
        IPageLayoutElement BgTableSmall { get; }

        IPageLayoutElement InsulinSectionHeading { get; }
        IPageLayoutElement InsulinDonutChart { get; }
        IPageLayoutElement InsulinTable { get; }

        IPageLayoutElement InsulinDonutChartSmall { get; }
        IPageLayoutElement InsulinTableSmall { get; }

        IPageLayoutElement WeeklyOverviewSectionHeading { get; }

        IPageLayoutElement TimeLineChart { get; }
        /// <summary>
        /// Note and marker areas are laid out apart from the timeline chart itself, which matches
        /// the separate note rectangle the factory's timeline method takes.
        /// </summary>
        IPageLayoutElement TimeLineChartNote { get; }
        IPageLayoutElement TimeLineChartMarker { get; }
    }
}
