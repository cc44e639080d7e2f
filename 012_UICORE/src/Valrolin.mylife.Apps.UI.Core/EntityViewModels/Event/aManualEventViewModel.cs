using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
  /// <summary>
  /// Base View Model for all manual events. Unit and icon are taken from the event type
  /// </summary>
  internal abstract class aManualEventViewModel<T> : aEventViewModel<T> where T : aEvent
  {
    private cEventType moEventType;

    /// <summary>Initializes a new instance of the <see cref="aManualEventViewModel{T}"/> class.</summary>
    /// <param name="poEvent">The event.</param>
    /// <param name="poEventType">The event type.</param>
    public aManualEventViewModel(T poEvent, cEventType poEventType) : base(poEvent)
    {
      // The event type supplies unit and icon path. It is stored without a null check, so a null
      // type fails only later, when GetUnit or EventIconPath is read.
      moEventType = poEventType;
    }

    /// <summary>Gets the unit.</summary>
    protected override string GetUnit()
    {
      return moEventType.Unit;
    }

    /// <summary>Gets the event icon path.</summary>
    public override string EventIconPath
    {
      get
      {
        return moEventType.EventIconPath;
      }
    }
  }
}
