using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
  /// <summary>
  /// View Model for all events with type carb. The overrriden properties in this ViewModel are given because 
  /// it could differ from the default formatting of the property
  /// </summary>
  internal class cCarbEventViewModel : aEventViewModel<cEventDecimal>
  {
    /// <summary>
    /// The incoming event is wrapped in a cEventDecimal so that Value can be formatted as a number.
    /// </summary>
    public cCarbEventViewModel(aEvent poEvent) : base(new cEventDecimal(poEvent)) { }

    protected override string GetValue()
    {
      // N0 rounds to whole grams using Settings.DecimalFormatProvider, so a value of 12.6 shows as
      // 13.
      return this.Event.Value.ToString("N0", Settings.DecimalFormatProvider);
    }

    protected override string GetUnit()
    {
      return MylifeTranslation.UI_Unit_gCarb;
    }
  }
}
