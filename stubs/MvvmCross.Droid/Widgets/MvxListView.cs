// Stand-in for MvvmCross (Android part): the bindable list and spinner, their adapter and the date and time pickers with a bindable Value.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;

namespace MvvmCross.Binding.Droid.Views
{
  /// <summary>A view that makes its children from its items; the binding pass leaves those children to their own contexts.</summary>
  public interface IMvxItemsView
  {
    IEnumerable ItemsSource { get; set; }
    int ItemTemplateId { get; set; }
  }

  public static class MvxItemTemplate
  {
    /// <summary>The layout id the view's MvxItemTemplate attribute names ("@layout/x" or a number).</summary>
    public static int Read( View poView )
    {
      if ( !poView.LayoutAttributes.TryGetValue( "MvxItemTemplate", out var ltTemplate ) )
        return ( 0 );
      if ( int.TryParse( ltTemplate, out var liId ) )
        return ( liId );
      var ltName = ltTemplate.Substring( ltTemplate.IndexOf( '/' ) + 1 );
      return ( poView.Context.Resources.GetIdentifier( ltName, "layout" ) );
    }

    /// <summary>Inflates the template bound to the item.</summary>
    public static View Inflate( Context poContext, int piTemplateId, ViewGroup poParent, object poItem )
    {
      return ( new MvxAndroidBindingContext( poContext, poItem ).BindingInflate( piTemplateId, poParent, false ) );
    }
  }

  /// <summary>One view per item of ItemsSource from the item template; a change of a notifying source redraws the list.</summary>
  public class MvxAdapter : BaseAdapter
  {
    readonly Context moContext;
    IEnumerable moItemsSource;

    public MvxAdapter( Context context )
    {
      moContext = context;
    }

    public int ItemTemplateId { get; set; }

    public IEnumerable ItemsSource
    {
      get { return ( moItemsSource ); }
      set
      {
        if ( moItemsSource is INotifyCollectionChanged loOld )
          loOld.CollectionChanged -= OnCollectionChanged;
        moItemsSource = value;
        if ( moItemsSource is INotifyCollectionChanged loNew )
          loNew.CollectionChanged += OnCollectionChanged;
        NotifyDataSetChanged();
      }
    }

    void OnCollectionChanged( object sender, NotifyCollectionChangedEventArgs e )
    {
      NotifyDataSetChanged();
    }

    public object GetRawItem( int position )
    {
      return ( moItemsSource?.Cast<object>().ElementAtOrDefault( position ) );
    }

    public override int Count => moItemsSource?.Cast<object>().Count() ?? 0;

    public override Java.Lang.Object GetItem( int position )
    {
      // GetItem always gives null in this stub, unlike MvvmCross, which wraps the raw item in a
      // Java object, so callers here must use GetRawItem.
      return ( null );
    }

    public override long GetItemId( int position )
    {
      return ( position );
    }

    public override View GetView( int position, View convertView, ViewGroup parent )
    {
      var loItem = GetRawItem( position );
      // This stub ignores convertView, so every call inflates and binds a new view, unlike
      // MvvmCross, which reuses a recycled row view made from the same template.
      return ( ItemTemplateId == 0 ? new TextView( moContext ) { Text = loItem?.ToString() } : MvxItemTemplate.Inflate( moContext, ItemTemplateId, parent, loItem ) );
    }
  }

  public class MvxListView : ListView, IMvxItemsView
  {
    MvxAdapter moAdapter;

    public MvxListView( Context context ) : base( context )
    {
      base.ItemClick += OnItemClick;
    }

    MvxAdapter MvxAdapter
    {
      get
      {
        if ( moAdapter == null )
        {
          moAdapter = new MvxAdapter( Context ) { ItemTemplateId = MvxItemTemplate.Read( this ) };
          Adapter = moAdapter;
        }
        return ( moAdapter );
      }
    }

    public IEnumerable ItemsSource
    {
      get { return ( MvxAdapter.ItemsSource ); }
      set { MvxAdapter.ItemsSource = value; }
    }

    public int ItemTemplateId
    {
      get { return ( MvxAdapter.ItemTemplateId ); }
      set { MvxAdapter.ItemTemplateId = value; }
    }

    /// <summary>Executed with the tapped item.</summary>
    public new ICommand ItemClick { get; set; }

    void OnItemClick( object sender, AdapterView.ItemClickEventArgs e )
    {
      var loItem = MvxAdapter.GetRawItem( e.Position );
      if ( ItemClick != null && ItemClick.CanExecute( loItem ) )
        ItemClick.Execute( loItem );
    }
  }

  /// <summary>A spinner over ItemsSource; SelectedItem follows the user's choice (SelectedItemChanged) and selects the item when set.</summary>
  public class MvxSpinner : Spinner, IMvxItemsView
  {
    MvxAdapter moAdapter;
    object moSelectedItem;

    public MvxSpinner( Context context ) : base( context )
    {
      ItemSelected += OnItemSelected;
    }

    MvxAdapter MvxAdapter
    {
      get
      {
        if ( moAdapter == null )
        {
          moAdapter = new MvxAdapter( Context ) { ItemTemplateId = MvxItemTemplate.Read( this ) };
          Adapter = moAdapter;
        }
        return ( moAdapter );
      }
    }

    public IEnumerable ItemsSource
    {
      get { return ( MvxAdapter.ItemsSource ); }
      set
      {
        MvxAdapter.ItemsSource = value;
        SelectedItem = moSelectedItem;
      }
    }

    public int ItemTemplateId
    {
      get { return ( MvxAdapter.ItemTemplateId ); }
      set { MvxAdapter.ItemTemplateId = value; }
    }

    public new object SelectedItem
    {
      get { return ( moSelectedItem ); }
      set
      {
        moSelectedItem = value;
        int liIndex = MvxAdapter.ItemsSource?.Cast<object>().ToList().IndexOf( value ) ?? -1;
        if ( liIndex >= 0 && liIndex != SelectedItemPosition )
          SetSelection( liIndex );
      }
    }

    public event EventHandler SelectedItemChanged;

    /// <summary>Executed with the chosen item.</summary>
    public ICommand HandleItemSelected { get; set; }

    void OnItemSelected( object sender, AdapterView.ItemSelectedEventArgs e )
    {
      var loItem = MvxAdapter.GetRawItem( e.Position );
      if ( !Equals( loItem, moSelectedItem ) )
      {
        moSelectedItem = loItem;
        SelectedItemChanged?.Invoke( this, EventArgs.Empty );
      }
      if ( HandleItemSelected != null && HandleItemSelected.CanExecute( loItem ) )
        HandleItemSelected.Execute( loItem );
    }
  }

  /// <summary>Value is the picker's date; ValueChanged follows DateChanged.</summary>
  public class MvxDatePicker : DatePicker
  {
    public MvxDatePicker( Context context ) : base( context )
    {
      DateChanged += ( s, e ) => ValueChanged?.Invoke( this, EventArgs.Empty );
    }

    public DateTime Value
    {
      get { return ( new DateTime( Year, Month + 1, DayOfMonth ) ); }
      set { UpdateDate( value.Year, value.Month - 1, value.Day ); }
    }

    public event EventHandler ValueChanged;
  }

  /// <summary>Value is the picker's time of day; ValueChanged follows TimeChanged.</summary>
  public class MvxTimePicker : TimePicker
  {
    public MvxTimePicker( Context context ) : base( context )
    {
      TimeChanged += ( s, e ) => ValueChanged?.Invoke( this, EventArgs.Empty );
    }

    public TimeSpan Value
    {
      get { return ( new TimeSpan( Hour, Minute, 0 ) ); }
      set
      {
        Hour = value.Hours;
        Minute = value.Minutes;
      }
    }

    public event EventHandler ValueChanged;
  }
}
