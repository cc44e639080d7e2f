using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
  /// <summary>
  /// View Model for all events with type exercise
  /// The overrriden properties in this ViewModel are given because it could differ from the default formatting of the property
  /// </summary>
  internal class cExerciseEventViewModel : aEventViewModel<cEventDecimal>
  {
    /// <summary>Initializes a new instance of the <see cref="cExerciseEventViewModel"/> class.</summary>
    public cExerciseEventViewModel(aEvent poEvent) : base(new cEventDecimal(poEvent))
    { }

    /// <summary>Gets the value.</summary>
    protected override string GetValue()
    {
      // Minutes are shown without decimals. N0 rounds, so 29.6 shows as 30, with separators taken
      // from Settings.DecimalFormatProvider.
      return this.Event.Value.ToString("N0", Settings.DecimalFormatProvider);
    }

    /// <summary>Gets the unit.</summary>
    protected override string GetUnit()
    {
      // The unit is fixed to minutes here rather than taken from an event type.
      return MylifeTranslation.UI_Unit_Minute;
    }
  }
}
