using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
  /// <summary>
  /// View Model for all manual events with type handled as `string` 
  /// The overrriden properties in this ViewModel are given because it could differ from the default formatting of the property
  /// </summary>
  internal class cManualStringEventViewModel : aManualEventViewModel<cEventText>
  {
    /// <summary>Initializes a new instance of the <see cref="cManualStringEventViewModel"/> class.</summary>
    public cManualStringEventViewModel(aEvent poEvent, cEventType poEventType) : base(new cEventText(poEvent), poEventType)
    { }

    /// <summary>Gets the value.</summary>
    protected override string GetValue()
    {
      // The text is returned as stored, with no formatting. A null value stays null, unlike the
      // numeric view models, which always produce a string.
      return this.Event.Value;
    }
  }
}
