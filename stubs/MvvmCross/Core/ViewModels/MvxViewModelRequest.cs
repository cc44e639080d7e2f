// Stand-in for MvvmCross, written from the app's callers: a request to show a view model, as handed to the platform's presenter.
using System;
using System.Collections.Generic;

namespace MvvmCross.Core.ViewModels
{
  public class MvxRequestedBy
  {
    public static readonly MvxRequestedBy UserAction = new MvxRequestedBy();
  }

  public class MvxViewModelRequest
  {
    public MvxViewModelRequest( Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle, MvxRequestedBy requestedBy )
    {
      ViewModelType = viewModelType;
      ParameterValues = parameterBundle?.Data ?? new Dictionary<string, string>();
      PresentationValues = presentationBundle?.Data ?? new Dictionary<string, string>();
      RequestedBy = requestedBy;
    }

    public Type ViewModelType { get; private set; }

    /// <summary>The values for the view model's Init methods, by parameter or property name.</summary>
    public IDictionary<string, string> ParameterValues { get; private set; }

    /// <summary>Hints for the presenter (the app's "root" = "true": show as the only screen).</summary>
    public IDictionary<string, string> PresentationValues { get; private set; }

    public MvxRequestedBy RequestedBy { get; private set; }
  }
}
