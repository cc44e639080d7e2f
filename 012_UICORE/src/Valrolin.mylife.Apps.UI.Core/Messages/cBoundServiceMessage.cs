using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event;

namespace Valrolin.mylife.Apps.UI.Core.Messages
{
  /// <summary>
  /// Message that the GarvoDor Service is bound to the App
  /// </summary>
  public class cBoundServiceMessage : MvxMessage
  {
    public cBoundServiceMessage(object poSender, Guid poPatientGUID, List<aEventViewModel> pcolNewEventsFromImport, 
                                eConnectionState peGarvoDorState, eGarvoDorVersion peGarvoDorVersion) : base(poSender) 
    {     
      SelectedPatientGuid = poPatientGUID;
      // The list is copied, so later changes to the caller's list do not alter the message. A null
      // list throws ArgumentNullException here.
      NewEventsFromImport = new List<aEventViewModel>(pcolNewEventsFromImport);
      GarvoDorState = peGarvoDorState;
      GarvoDorVersion = peGarvoDorVersion;
    }

    /// <summary>Gets or sets the garvodor version.</summary>
    /// <value>The garvodor version.</value>
    public eGarvoDorVersion GarvoDorVersion { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the selected patient
    /// </summary>
    public Guid SelectedPatientGuid { get; set; }

    /// <summary>
    /// Gets or sets the list of new events which must be inserted into the history of selected patient
    /// </summary>
    public List<aEventViewModel> NewEventsFromImport { get; set; }

    /// <summary>
    /// Gets or sets the state of the garvodor
    /// </summary>
    /// <value>
    /// The state of the garvodor.
    /// </value>
    public eConnectionState GarvoDorState { get; set; }

    /// <summary>
    /// Converts the specified events.
    /// </summary>
    /// <param name="poEvents">The events.</param>
    /// <param name="poPatientId">The patient identifier.</param>
    /// <returns>The converted and initialized event view models.</returns>
    public static async Task<IEnumerable<aEventViewModel>> Convert(IEnumerable<aEvent> poEvents, Guid poPatientId)
    {

      // Conversion is delegated to the resolved UI event service, with cEventFactory.ToViewModel
      // mapping each event to its view model.
      var levents = await Mvx.Resolve<Apps.Services.UIService.iUIEventService>().ConvertEvents(poEvents, poPatientId, Factories.cEventFactory.ToViewModel);
      

      // View models are initialized one after another, each awaited before the next, so callers
      // receive them ready for display.
      foreach (var item in levents)
      {
        await item.InitializeAsync();
      }
      return levents;
    }
  }

}
