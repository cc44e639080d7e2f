// Stand-in for MvvmCross (Android part): fragments and dialog fragments with a view model, and the pager adapters that make them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;

namespace MvvmCross.Droid.Support.V4
{
  /// <summary>In OnCreate the fragment gets its view model (unless it has one): from the request in its arguments, else from the
  /// view-model cache, else a new one of its ViewModel property's type.</summary>
  public class MvxFragment : Fragment, IMvxFragmentView
  {
    public MvxFragment()
    {
      BindingContext = new MvxAndroidBindingContext();
    }

    public IMvxBindingContext BindingContext { get; set; }

    public object DataContext
    {
      get { return ( BindingContext.DataContext ); }
      set { BindingContext.DataContext = value; }
    }

    public virtual IMvxViewModel ViewModel
    {
      get { return ( DataContext as IMvxViewModel ); }
      set { DataContext = value; }
    }

    public string UniqueImmutableCacheTag => Tag;

    public override void OnCreate( Bundle savedInstanceState )
    {
      base.OnCreate( savedInstanceState );
      MvxAndroidViewPresenter.OnFragmentCreated( this );
      if ( ViewModel != null )
        return;
      var ltRequest = Arguments?.GetString( MvxViewModelRequestSerializer.ExtraName );
      ViewModel = ( ltRequest == null ? Mvx.Resolve<IMvxMultipleViewModelCache>().GetAndClear( MvxViewsContainer.ViewModelTypeOf( GetType() ), UniqueImmutableCacheTag ) : null )
               ?? MvxViewModelRequestSerializer.Load( ltRequest, GetType() );
    }

    public override View OnCreateView( LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState )
    {
      if ( BindingContext is MvxAndroidBindingContext loContext )
        loContext.Context = Activity;
      return ( base.OnCreateView( inflater, container, savedInstanceState ) );
    }

    public override void OnDestroy()
    {
      MvxAndroidViewPresenter.OnFragmentDestroyed( this );
      base.OnDestroy();
    }
  }

  public class MvxFragment<TViewModel> : MvxFragment where TViewModel : class, IMvxViewModel
  {
    public new TViewModel ViewModel
    {
      get { return ( (TViewModel)base.ViewModel ); }
      set { base.ViewModel = value; }
    }
  }

  /// <summary>A dialog whose view model the caller sets before Show.</summary>
  public abstract class MvxDialogFragment : DialogFragment, IMvxFragmentView
  {
    protected MvxDialogFragment()
    {
      BindingContext = new MvxAndroidBindingContext();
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
      set
      {
        DataContext = value;
        MvxAndroidViewPresenter.OnFragmentCreated( this );
      }
    }

    public string UniqueImmutableCacheTag => Tag;

    /// <summary>The bindings inflate in the activity the dialog is attached to.</summary>
    protected void EnsureBindingContextSet( Bundle savedInstanceState )
    {
      if ( !( BindingContext is MvxAndroidBindingContext ) )
        BindingContext = new MvxAndroidBindingContext( null, BindingContext?.DataContext );
      ( (MvxAndroidBindingContext)BindingContext ).Context = Activity;
    }

    public override void OnDestroy()
    {
      MvxAndroidViewPresenter.OnFragmentDestroyed( this );
      base.OnDestroy();
    }
  }

  /// <summary>Helpers of the two pager adapters.</summary>
  static class MvxPagerFragments
  {
    /// <summary>A new fragment of the type with a new view model of the type (its Init gets the values object).</summary>
    public static Fragment Create( Type poFragmentType, Type poViewModelType, object poParameterValuesObject )
    {
      var loFragment = (Fragment)Activator.CreateInstance( poFragmentType, true );
      ( (IMvxView)loFragment ).ViewModel = Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(
        new MvxViewModelRequest( poViewModelType, MvxBundle.FromObject( poParameterValuesObject ), null, MvxRequestedBy.UserAction ), null );
      return ( loFragment );
    }
  }

  /// <summary>Each page's fragment is made once, with its view model, and kept in its FragmentInfo.</summary>
  public class MvxFragmentPagerAdapter : FragmentPagerAdapter
  {
    readonly List<FragmentInfo> maFragments;

    public class FragmentInfo
    {
      public FragmentInfo( string title, Type fragmentType, Type viewModelType, object parameterValuesObject = null )
      {
        Title = title;
        FragmentType = fragmentType;
        ViewModelType = viewModelType;
        ParameterValuesObject = parameterValuesObject;
      }

      public string Title { get; set; }
      public Type FragmentType { get; private set; }
      public Type ViewModelType { get; private set; }
      public object ParameterValuesObject { get; private set; }
      public Fragment CachedFragment { get; set; }
    }

    /// <summary>
    /// The context is ignored in this stub, which makes each fragment with
    /// Activator.CreateInstance, unlike the library adapter, which passes the context to
    /// Fragment.Instantiate.
    /// </summary>
    public MvxFragmentPagerAdapter( Context context, FragmentManager fragmentManager, IEnumerable<FragmentInfo> fragments ) : base( fragmentManager )
    {
      maFragments = fragments.ToList();
    }

    /// <summary>
    /// No page title is overridden here, so the base adapter gives null and FragmentInfo.Title
    /// never reaches a tab strip, unlike the library adapter, which returns that title.
    /// </summary>
    public override int Count => maFragments.Count;

    public override Fragment GetItem( int position )
    {
      var loInfo = maFragments[position];
      return ( loInfo.CachedFragment = loInfo.CachedFragment ?? MvxPagerFragments.Create( loInfo.FragmentType, loInfo.ViewModelType, loInfo.ParameterValuesObject ) );
    }
  }

  /// <summary>Each page's fragment gets a new view model whenever the pager asks for it.</summary>
  public class MvxCachingFragmentStatePagerAdapter : FragmentStatePagerAdapter
  {
    readonly List<FragmentInfo> maFragments;

    public class FragmentInfo
    {
      public FragmentInfo( string title, Type fragmentType, Type viewModelType, object parameterValuesObject = null )
      {
        Title = title;
        FragmentType = fragmentType;
        ViewModelType = viewModelType;
        ParameterValuesObject = parameterValuesObject;
      }

      public string Title { get; set; }
      public Type FragmentType { get; private set; }
      public Type ViewModelType { get; private set; }
      public object ParameterValuesObject { get; private set; }
    }

    /// <summary>
    /// The context is ignored here too, and no page title is given, so FragmentInfo.Title goes
    /// unused, unlike the library adapter, which returns it as the page title.
    /// </summary>
    public MvxCachingFragmentStatePagerAdapter( Context context, FragmentManager fragmentManager, IEnumerable<FragmentInfo> fragments ) : base( fragmentManager )
    {
      maFragments = fragments.ToList();
    }

    public override int Count => maFragments.Count;

    public override Fragment GetItem( int position )
    {
      var loInfo = maFragments[position];
      return ( MvxPagerFragments.Create( loInfo.FragmentType, loInfo.ViewModelType, loInfo.ParameterValuesObject ) );
    }
  }
}
