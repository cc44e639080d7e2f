using System;
using System.Linq;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
  /// <summary>
  /// View Model for all text events
  /// The overrriden properties in this ViewModel are given because it could differ from the default formatting of the property
  /// </summary>
  internal class cTextEventViewModel : aEventViewModel<cEventText>
  {
    /// <summary>Initializes a new instance of the <see cref="cTextEventViewModel"/> class.</summary>
    public cTextEventViewModel(aEvent poEvent) : base(new cEventText(poEvent))
    { }

    /// <summary>Gets the value.</summary>
    protected override string GetValue()
    {
      //Following Texts would be show if not overriden (=  string.Empty, rendering issue)
      switch (this.EventTypeId)
      {
        // All four suspend variants fall through to the same branch, so the row shows no text for
        // any of them.
        case (int)eEventType.Suspend:
        case (int)eEventType.Suspend_Resolvable:
        case (int)eEventType.Suspend_Stopped:
        case (int)eEventType.Suspend_Resolved:
          return String.Empty;
        case (int)eEventType.InfusionSetChange:
          // Infusion set changes show a translated label instead of their stored text.
          return MylifeTranslation.UI_InfusionSetChange;
        default:
          return this.Event.Value;
      }
    }

    /// <summary>Gets the unit.</summary>
    protected override string GetUnit()
    {
      // Text events never show a unit.
      return String.Empty;
    }

    /// <summary>Are the notes available.</summary>
    protected override bool NotesAvailable()
    {
      // Notes are offered only for infusion set changes, and only when the base check also allows
      // them.
      return (base.NotesAvailable()) && (this.EventTypeId == (int)eEventType.InfusionSetChange);
    }
  }
}
