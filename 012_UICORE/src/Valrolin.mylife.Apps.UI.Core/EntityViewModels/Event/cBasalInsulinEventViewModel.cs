using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
  /// <summary>
  /// View Model for all events with type basal insulin
  /// The overrriden properties in this ViewModel are given because it could differ from the default formatting of the property
  /// </summary>
  internal class cBasalInsulinEventViewModel : aEventViewModel<cEventDecimal>
  {
    /// <summary>Initializes a new instance of the <see cref="cBasalInsulinEventViewModel"/> class.</summary>
    public cBasalInsulinEventViewModel(aEvent poEvent) : base(new cEventDecimal(poEvent))
    { }

    /// <summary>Gets the value.</summary>
    protected override string GetValue()
    {
      // N1 rounds for display only and adds group separators. For example, 1234.56 shows as
      // "1,234.6" with an invariant-style provider.
      return this.Event.Value.ToString("N1", Settings.DecimalFormatProvider);
    }

    /// <summary>Gets the unit.</summary>
    protected override string GetUnit()
    {
      // The unit text is fixed; basal insulin is always shown in insulin units.
      return MylifeTranslation.UI_Unit_U;
    }
  }
}
