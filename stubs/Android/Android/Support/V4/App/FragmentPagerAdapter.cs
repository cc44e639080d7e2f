// Stand-in for the Android support library (v4): pager adapters whose pages are fragments of the given manager.
using System.Collections.Generic;
using Android.Support.V4.View;
using Android.Views;

namespace Android.Support.V4.App
{
  /// <summary>Keeps every page's fragment in the manager: a page leaving the pager is detached, and found again by its tag.</summary>
  public abstract class FragmentPagerAdapter : PagerAdapter
  {
    private readonly FragmentManager moFragmentManager;
    private FragmentTransaction moCurTransaction;

    protected FragmentPagerAdapter( FragmentManager poFragmentManager )
    {
      moFragmentManager = poFragmentManager;
    }

    public abstract Fragment GetItem( int piPosition );

    public virtual long GetItemId( int piPosition ) => piPosition;

    public override Java.Lang.Object InstantiateItem( ViewGroup poContainer, int piPosition )
    {
      moCurTransaction = moCurTransaction ?? moFragmentManager.BeginTransaction();
      string ltName = "android:switcher:" + poContainer.Id + ":" + GetItemId( piPosition );
      Fragment loFragment = moFragmentManager.FindFragmentByTag( ltName );
      if ( loFragment != null )
        moCurTransaction.Attach( loFragment );
      else
      {
        loFragment = GetItem( piPosition );
        moCurTransaction.Add( poContainer, loFragment, ltName );
      }
      // Fragments are not hidden from the menu or marked as not visible to the user here, while
      // the support library does this for every page but the current one.
      return loFragment;
    }

    public override void DestroyItem( ViewGroup poContainer, int piPosition, Java.Lang.Object poObject )
    {
      moCurTransaction = moCurTransaction ?? moFragmentManager.BeginTransaction();
      moCurTransaction.Detach( (Fragment)poObject );
    }

    public override void FinishUpdate( ViewGroup poContainer )
    {
      if ( moCurTransaction == null )
        return;
      FragmentTransaction loTransaction = moCurTransaction;
      moCurTransaction = null;
      loTransaction.CommitNowAllowingStateLoss();
    }

    public override bool IsViewFromObject( Android.Views.View poView, Java.Lang.Object poObject ) => ( (Fragment)poObject ).View == poView;
  }

  /// <summary>Creates a page's fragment when the page enters the pager and removes it when it leaves.</summary>
  public abstract class FragmentStatePagerAdapter : PagerAdapter
  {
    private readonly FragmentManager moFragmentManager;
    private readonly List<Fragment> moFragments = new List<Fragment>();
    private FragmentTransaction moCurTransaction;

    protected FragmentStatePagerAdapter( FragmentManager poFragmentManager )
    {
      moFragmentManager = poFragmentManager;
    }

    public abstract Fragment GetItem( int piPosition );

    public override Java.Lang.Object InstantiateItem( ViewGroup poContainer, int piPosition )
    {
      if ( piPosition < moFragments.Count && moFragments[piPosition] != null )
        return moFragments[piPosition];
      moCurTransaction = moCurTransaction ?? moFragmentManager.BeginTransaction();
      Fragment loFragment = GetItem( piPosition );
      while ( moFragments.Count <= piPosition )
        moFragments.Add( null );
      moFragments[piPosition] = loFragment;
      moCurTransaction.Add( poContainer, loFragment, null );
      return loFragment;
    }

    public override void DestroyItem( ViewGroup poContainer, int piPosition, Java.Lang.Object poObject )
    {
      moCurTransaction = moCurTransaction ?? moFragmentManager.BeginTransaction();
      if ( piPosition < moFragments.Count )
        moFragments[piPosition] = null;
      // No saved state is kept for the removed fragment, unlike the support library, which saves
      // it and hands it to the new fragment for that page.
      moCurTransaction.Remove( (Fragment)poObject );
    }

    public override void FinishUpdate( ViewGroup poContainer )
    {
      if ( moCurTransaction == null )
        return;
      FragmentTransaction loTransaction = moCurTransaction;
      moCurTransaction = null;
      loTransaction.CommitNowAllowingStateLoss();
    }

    public override bool IsViewFromObject( Android.Views.View poView, Java.Lang.Object poObject ) => ( (Fragment)poObject ).View == poView;
  }
}
