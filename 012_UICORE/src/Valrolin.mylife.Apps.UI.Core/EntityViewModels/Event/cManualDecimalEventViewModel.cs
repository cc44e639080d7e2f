using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
  /// <summary>
  /// View Model for all manual events with type handled as `decimal`
  /// </summary>
  internal class cManualDecimalEventViewModel : aManualEventViewModel<cEventDecimal>
  {
    /// <summary>Initializes a new instance of the <see cref="cManualDecimalEventViewModel"/> class.</summary>
    public cManualDecimalEventViewModel(aEvent poEvent, cEventType poEventType) : base(new cEventDecimal(poEvent), poEventType)
    { }

    /// <summary>Gets the value.</summary>
    protected override string GetValue()
    {
      // N2 keeps two decimal places, matching the DecimalTwoPlaces value type that selects this
      // view model in cEventFactory. For example, 3.456 shows as "3.46".
      return this.Event.Value.ToString("N2", Settings.DecimalFormatProvider);
    }
  }
}
