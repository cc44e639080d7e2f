// Stand-in for MvvmCross (Android part): the AppCompat activity that hosts [MvxFragment] fragments, and its drawer toggle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Shared.Caching;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Droid.Views;
using MvvmCross.Platform.Droid.Platform;

namespace MvvmCross.Droid.Support.V7.AppCompat
{
  /// <summary>Loads its view model from the Intent; its fragment cache holds every fragment whose [MvxFragment] names its view model,
  /// tagged with the fragment's view-model type name. The presenter shows a fragment request through <see cref="ShowFragment"/>
  /// with the request in the fragment's arguments.</summary>
  public abstract class MvxCachingFragmentCompatActivity : AppCompatActivity, IMvxView
  {
    readonly FragmentCacheConfiguration moCacheConfiguration = new FragmentCacheConfiguration();

    protected MvxCachingFragmentCompatActivity()
    {
      BindingContext = new MvxAndroidBindingContext( this );
    }

    protected enum FragmentReplaceMode
    {
      NoReplace,
      ReplaceFragment,
      ReplaceFragmentAndViewModel
    }

    public IMvxBindingContext BindingContext { get; set; }

    public object DataContext
    {
      get { return ( BindingContext.DataContext ); }
      set { BindingContext.DataContext = value; }
    }

    public IMvxViewModel ViewModel
    {
      get { return ( DataContext as IMvxViewModel ); }
      set { DataContext = value; }
    }

    public IFragmentCacheConfiguration FragmentCacheConfiguration => moCacheConfiguration;

    protected override void OnCreate( Bundle bundle )
    {
      MvxAndroidCurrentTopActivity.OnCreated( this );
      base.OnCreate( bundle );
      if ( ViewModel == null )
        ViewModel = MvxViewModelRequestSerializer.Load( Intent?.GetStringExtra( MvxViewModelRequestSerializer.ExtraName ), GetType() );
      foreach ( var loType in MvxViewsContainer.ViewTypes )
      {
        foreach ( var loAttribute in loType.GetCustomAttributes<MvxFragmentAttribute>().Where( a => a.ParentActivityViewModelType == ViewModel?.GetType() ) )
        {
          var loViewModelType = loAttribute.ViewModelType ?? MvxViewsContainer.ViewModelTypeOf( loType );
          if ( loViewModelType != null )
            moCacheConfiguration.RegisterFragmentToCache( new MvxCachedFragmentInfo( loViewModelType.FullName, loType, loViewModelType, loAttribute.AddToBackStack ) { ContentId = loAttribute.FragmentContentId } );
        }
      }
    }

    protected override void OnResume()
    {
      MvxAndroidCurrentTopActivity.OnResumed( this );
      base.OnResume();
      MvxAndroidViewPresenter.ShowPendingFragments( this );
    }

    protected override void OnDestroy()
    {
      MvxAndroidCurrentTopActivity.OnDestroyed( this );
      base.OnDestroy();
    }

    /// <summary>Inflates the layout with its bindings to the view model.</summary>
    public override void SetContentView( int layoutResID )
    {
      SetContentView( this.BindingInflate( layoutResID, null ) );
    }

    /// <summary>The presenter's way in: the request goes into the fragment's arguments; a root request empties the back stack first.</summary>
    internal void ShowFragmentRequest( MvxViewModelRequest poRequest, MvxFragmentAttribute poAttribute, bool pbRoot )
    {
      if ( pbRoot && SupportFragmentManager.BackStackEntryCount > 0 )
        SupportFragmentManager.PopBackStack( null, FragmentManager.PopBackStackInclusive );
      var loBundle = new Bundle();
      loBundle.PutString( MvxViewModelRequestSerializer.ExtraName, MvxViewModelRequestSerializer.Serialize( poRequest ) );
      ShowFragment( poRequest.ViewModelType.FullName, poAttribute.FragmentContentId, loBundle );
    }

    /// <summary>Replaces the fragment in the container with a new one for the tag (added to the back stack when asked).</summary>
    protected virtual void ShowFragment( string tag, int contentId, Bundle bundle, bool forceAddToBackStack = false, bool forceReplaceFragment = false )
    {
      // Unlike the MvvmCross activity, this ShowFragment never asks ShouldReplaceCurrentFragment
      // and never calls the OnBeforeFragmentChanging, OnFragmentCreated, OnFragmentChanging or
      // OnFragmentChanged hooks. It also ignores forceReplaceFragment. Every call instantiates a
      // new fragment and replaces the container's content, even when the same fragment with the
      // same request is already shown.
      IMvxCachedFragmentInfo loInfo;
      FragmentCacheConfiguration.TryGetValue( tag, out loInfo );
      var loTransaction = SupportFragmentManager.BeginTransaction();
      loInfo.ContentId = contentId;
      loInfo.CachedFragment = Fragment.Instantiate( this, FragmentJavaName( loInfo.FragmentType ), bundle ) as IMvxFragmentView;
      loTransaction.Replace( contentId, (Fragment)loInfo.CachedFragment, tag );
      if ( loInfo.AddToBackStack || forceAddToBackStack )
        loTransaction.AddToBackStack( tag );
      loTransaction.Commit();
    }

    /// <summary>Nothing changes when the same fragment would be shown again with the same request; else fragment and view model are new.</summary>
    protected virtual FragmentReplaceMode ShouldReplaceCurrentFragment( IMvxCachedFragmentInfo newFragment, IMvxCachedFragmentInfo currentFragment, Bundle replacementBundle )
    {
      var loCurrent = currentFragment?.CachedFragment as Fragment;
      if ( loCurrent != null && currentFragment.Tag == newFragment.Tag
           && loCurrent.Arguments?.GetString( MvxViewModelRequestSerializer.ExtraName ) == replacementBundle?.GetString( MvxViewModelRequestSerializer.ExtraName ) )
        return ( FragmentReplaceMode.NoReplace );
      return ( FragmentReplaceMode.ReplaceFragmentAndViewModel );
    }

    /// <summary>The Java name Fragment.Instantiate finds the type by.</summary>
    protected virtual string FragmentJavaName( Type fragmentType )
    {
      return ( Java.Lang.Class.FromType( fragmentType ).Name );
    }

    protected virtual string GetTagFromFragment( Fragment fragment )
    {
      return ( ( fragment as IMvxFragmentView )?.UniqueImmutableCacheTag );
    }

    protected virtual List<IMvxCachedFragmentInfo> GetCurrentCacheableFragmentsInfo()
    {
      return ( moCacheConfiguration.Infos.Where( i => i.CachedFragment != null && SupportFragmentManager.FindFragmentByTag( i.Tag ) == i.CachedFragment ).ToList() );
    }

    public virtual void OnBeforeFragmentChanging( IMvxCachedFragmentInfo fragmentInfo, FragmentTransaction transaction )
    {
    }

    public virtual void OnFragmentCreated( IMvxCachedFragmentInfo fragmentInfo, FragmentTransaction transaction )
    {
    }

    public virtual void OnFragmentChanging( IMvxCachedFragmentInfo fragmentInfo, FragmentTransaction transaction )
    {
    }

    public virtual void OnFragmentChanged( IMvxCachedFragmentInfo fragmentInfo )
    {
    }

    public virtual void OnFragmentPopped( IList<IMvxCachedFragmentInfo> currentFragmentsInfo )
    {
    }
  }

  public abstract class MvxCachingFragmentCompatActivity<TViewModel> : MvxCachingFragmentCompatActivity where TViewModel : class, IMvxViewModel
  {
    public new TViewModel ViewModel
    {
      get { return ( (TViewModel)base.ViewModel ); }
      set { base.ViewModel = value; }
    }
  }

  public class ActionBarDrawerEventArgs : EventArgs
  {
    public ActionBarDrawerEventArgs( Android.Views.View drawerView )
    {
      DrawerView = drawerView;
    }

    public Android.Views.View DrawerView { get; private set; }
  }

  /// <summary>The drawer toggle with .NET events for the drawer's opening and closing.</summary>
  public sealed class MvxActionBarDrawerToggle : ActionBarDrawerToggle
  {
    public MvxActionBarDrawerToggle( Activity activity, DrawerLayout drawerLayout, Android.Support.V7.Widget.Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes )
      : base( activity, drawerLayout, toolbar, openDrawerContentDescRes, closeDrawerContentDescRes )
    {
    }

    public event EventHandler<ActionBarDrawerEventArgs> DrawerOpened;
    public event EventHandler<ActionBarDrawerEventArgs> DrawerClosed;

    public override void OnDrawerOpened( Android.Views.View drawerView )
    {
      base.OnDrawerOpened( drawerView );
      DrawerOpened?.Invoke( this, new ActionBarDrawerEventArgs( drawerView ) );
    }

    public override void OnDrawerClosed( Android.Views.View drawerView )
    {
      base.OnDrawerClosed( drawerView );
      DrawerClosed?.Invoke( this, new ActionBarDrawerEventArgs( drawerView ) );
    }
  }
}
