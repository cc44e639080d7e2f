// Stand-in for MvvmCross (Android part): the binding context of an activity, fragment or list item, and the binding inflate.
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Binders;

namespace MvvmCross.Binding.Droid.BindingContext
{
  /// <summary>Holds the bindings of the views it inflated; a new data context is handed to each of them.</summary>
  public class MvxAndroidBindingContext : IMvxBindingContext
  {
    readonly List<MvxViewBinding> maBindings = new List<MvxViewBinding>();
    object moDataContext;

    public MvxAndroidBindingContext( Context context = null, object dataContext = null )
    {
      Context = context;
      moDataContext = dataContext;
    }

    public Context Context { get; set; }

    public object DataContext
    {
      get { return ( moDataContext ); }
      set
      {
        moDataContext = value;
        foreach ( var loBinding in maBindings.ToArray() )
          loBinding.SetDataContext( value );
      }
    }

    /// <summary>Inflates the layout and binds its views' MvxBind and MvxLang attributes to the data context.</summary>
    public View BindingInflate( int resourceId, ViewGroup viewGroup, bool attachToRoot )
    {
      var loView = LayoutInflater.From( Context ).Inflate( resourceId, viewGroup, attachToRoot );
      BindViews( loView );
      return ( loView );
    }

    /// <summary>The views are gathered first, so the items a bound list makes for itself are left to their own contexts.</summary>
    public void BindViews( View poRoot )
    {
      var laViews = new List<View>();
      Gather( poRoot, laViews );
      foreach ( var loView in laViews )
      {
        foreach ( var ltAttribute in new[] { "MvxBind", "MvxLang" } )
        {
          if ( !loView.LayoutAttributes.TryGetValue( ltAttribute, out var ltText ) )
            continue;
          foreach ( var loDescription in MvxBindingParser.Parse( ltText, ltAttribute == "MvxLang" ) )
          {
            var loBinding = new MvxViewBinding( loView, loDescription );
            maBindings.Add( loBinding );
            loBinding.SetDataContext( moDataContext );
          }
        }
      }
    }

    static void Gather( View poView, List<View> paViews )
    {
      if ( poView == null )
        return;
      paViews.Add( poView );
      if ( poView is ViewGroup loGroup && !( poView is Views.IMvxItemsView ) )
      {
        for ( int i = 0; i < loGroup.ChildCount; i++ )
          Gather( loGroup.GetChildAt( i ), paViews );
      }
    }
  }

  public static class MvxBindingContextOwnerExtensions
  {
    /// <summary>Inflates with bindings against the owner's data context; an owner without an Android binding context gets one.</summary>
    public static View BindingInflate( this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup )
    {
      var loContext = owner.BindingContext as MvxAndroidBindingContext;
      if ( loContext == null )
        owner.BindingContext = loContext = new MvxAndroidBindingContext( null, owner.BindingContext?.DataContext );
      loContext.Context = loContext.Context ?? ( owner as Context ) ?? ( owner as Android.Support.V4.App.Fragment )?.Activity;
      return ( loContext.BindingInflate( resourceId, viewGroup, viewGroup != null ) );
    }
  }
}
