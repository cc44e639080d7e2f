// Stand-in for MvvmCross (Android part): the presenter; activities through an Intent, [MvxFragment] view models through their host's ShowFragment.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace MvvmCross.Droid.Views
{
  /// <summary>Runs each request on the UI thread it was made on. "root" = "true" in the presentation values leaves the new view as
  /// the only one: a new activity clears the task, a fragment empties its host's back stack.</summary>
  public class MvxAndroidViewPresenter : IMvxViewPresenter
  {
    readonly SynchronizationContext moUiContext = SynchronizationContext.Current;
    readonly Context moApplicationContext;
    static readonly List<MvxViewModelRequest> maPendingFragments = new List<MvxViewModelRequest>();
    static readonly List<IMvxFragmentView> maLiveFragments = new List<IMvxFragmentView>();

    public MvxAndroidViewPresenter( Context applicationContext )
    {
      moApplicationContext = applicationContext;
    }

    public void Show( MvxViewModelRequest request )
    {
      OnUiThread( () => DoShow( request ) );
    }

    public void Close( IMvxViewModel viewModel )
    {
      OnUiThread( () => DoClose( viewModel ) );
    }

    static bool IsRoot( MvxViewModelRequest poRequest )
    {
      return ( poRequest.PresentationValues.TryGetValue( "root", out var ltRoot ) && ltRoot == "true" );
    }

    void DoShow( MvxViewModelRequest poRequest )
    {
      var loViewType = MvxViewsContainer.GetViewType( poRequest.ViewModelType );
      var loAttribute = loViewType.GetCustomAttributes<MvxFragmentAttribute>().FirstOrDefault();
      if ( loAttribute == null )
      {
        ShowActivity( loViewType, poRequest, IsRoot( poRequest ) );
        return;
      }
      var laLive = MvxAndroidCurrentTopActivity.LiveActivities;
      var loHost = laLive.LastOrDefault( a => a is MvxCachingFragmentCompatActivity h && h.ViewModel?.GetType() == loAttribute.ParentActivityViewModelType );
      if ( loHost != null && loHost == Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity )
      {
        ( (MvxCachingFragmentCompatActivity)loHost ).ShowFragmentRequest( poRequest, loAttribute, IsRoot( poRequest ) );
        return;
      }
      // the host shows the fragment when it resumes: the activities above it go, or it is started first
      maPendingFragments.Add( poRequest );
      ShowActivity( MvxViewsContainer.GetViewType( loAttribute.ParentActivityViewModelType ),
                    new MvxViewModelRequest( loAttribute.ParentActivityViewModelType, null, null, MvxRequestedBy.UserAction ),
                    IsRoot( poRequest ), loHost != null );
    }

    void ShowActivity( Type poViewType, MvxViewModelRequest poRequest, bool pbRoot, bool pbClearTop = false )
    {
      var loContext = (Context)Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity ?? moApplicationContext;
      var loIntent = new Intent( loContext, poViewType );
      loIntent.PutExtra( MvxViewModelRequestSerializer.ExtraName, MvxViewModelRequestSerializer.Serialize( poRequest ) );
      if ( pbRoot || pbClearTop )
        loIntent.AddFlags( pbRoot ? ActivityFlags.ClearTask | ActivityFlags.NewTask : ActivityFlags.ClearTop );
      loContext.StartActivity( loIntent );
    }

    /// <summary>Called by a caching activity when it resumes: the fragment requests that waited for it.</summary>
    internal static void ShowPendingFragments( MvxCachingFragmentCompatActivity poHost )
    {
      foreach ( var loRequest in maPendingFragments.ToArray() )
      {
        var loAttribute = MvxViewsContainer.GetViewType( loRequest.ViewModelType ).GetCustomAttributes<MvxFragmentAttribute>().First();
        if ( poHost.ViewModel?.GetType() != loAttribute.ParentActivityViewModelType )
          continue;
        maPendingFragments.Remove( loRequest );
        poHost.ShowFragmentRequest( loRequest, loAttribute, IsRoot( loRequest ) );
      }
    }

    internal static void OnFragmentCreated( IMvxFragmentView poFragment )
    {
      if ( !maLiveFragments.Contains( poFragment ) )
        maLiveFragments.Add( poFragment );
    }

    internal static void OnFragmentDestroyed( IMvxFragmentView poFragment )
    {
      maLiveFragments.Remove( poFragment );
    }

    /// <summary>Finishes the activity that shows the view model, or dismisses its dialog, or pops (else removes) its fragment.</summary>
    void DoClose( IMvxViewModel poViewModel )
    {
      // Any live activity showing the view model is finished, not just the top one; MvvmCross's
      // Android presenter closes only the top activity, and only if it shows that view model.
      var loActivity = MvxAndroidCurrentTopActivity.LiveActivities.LastOrDefault( a => ( a as IMvxView )?.ViewModel == poViewModel );
      if ( loActivity != null )
      {
        loActivity.Finish();
        return;
      }
      var loFragment = maLiveFragments.LastOrDefault( f => f.ViewModel == poViewModel ) as Android.Support.V4.App.Fragment;
      if ( loFragment is Android.Support.V4.App.DialogFragment loDialog )
        loDialog.Dismiss();
      else if ( loFragment?.FragmentManager != null )
      {
        if ( loFragment.FragmentManager.BackStackEntryCount > 0 )
          loFragment.FragmentManager.PopBackStack();
        else
          loFragment.FragmentManager.BeginTransaction().Remove( loFragment ).Commit();
      }
    }

    void OnUiThread( Action poAction )
    {
      if ( moUiContext == null || SynchronizationContext.Current == moUiContext )
        poAction();
      else
        moUiContext.Post( _ => poAction(), null );
    }
  }
}
