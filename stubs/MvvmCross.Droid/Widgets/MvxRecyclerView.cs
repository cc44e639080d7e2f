// Stand-in for MvvmCross (Android part): the bindable recycler view and its adapter.
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace MvvmCross.Droid.Support.V7.RecyclerView
{
  public class MvxRecyclerView : global::Android.Support.V7.Widget.RecyclerView, IMvxItemsView
  {
    readonly MvxRecyclerAdapter moAdapter;

    public MvxRecyclerView( Context context ) : base( context )
    {
      moAdapter = new MvxRecyclerAdapter( this );
    }

    public IEnumerable ItemsSource
    {
      get { return ( moAdapter.ItemsSource ); }
      set
      {
        if ( GetAdapter() != moAdapter )
        {
          moAdapter.ItemTemplateId = moAdapter.ItemTemplateId == 0 ? MvxItemTemplate.Read( this ) : moAdapter.ItemTemplateId;
          SetAdapter( moAdapter );
        }
        moAdapter.ItemsSource = value;
      }
    }

    public int ItemTemplateId
    {
      get { return ( moAdapter.ItemTemplateId ); }
      set { moAdapter.ItemTemplateId = value; }
    }

    /// <summary>Executed with the tapped item.</summary>
    public ICommand ItemClick { get; set; }
  }

  public class MvxRecyclerViewHolder : global::Android.Support.V7.Widget.RecyclerView.ViewHolder
  {
    public MvxRecyclerViewHolder( View itemView, MvxAndroidBindingContext poContext ) : base( itemView )
    {
      BindingContext = poContext;
    }

    public MvxAndroidBindingContext BindingContext { get; private set; }
  }

  /// <summary>Each holder is the item template bound to its item; a tap executes the view's ItemClick with the item.</summary>
  public class MvxRecyclerAdapter : global::Android.Support.V7.Widget.RecyclerView.Adapter
  {
    readonly MvxRecyclerView moView;
    IEnumerable moItemsSource;

    public MvxRecyclerAdapter( MvxRecyclerView poView )
    {
      moView = poView;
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
      // Every collection change redraws the whole list in this stub, unlike MvvmCross, which sends
      // item-range notifications for adds, removals, moves and replacements.
      NotifyDataSetChanged();
    }

    public override int ItemCount => moItemsSource?.Cast<object>().Count() ?? 0;

    public override global::Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder( ViewGroup parent, int viewType )
    {
      var loContext = new MvxAndroidBindingContext( moView.Context );
      var loHolder = new MvxRecyclerViewHolder( loContext.BindingInflate( ItemTemplateId, parent, false ), loContext );
      loHolder.ItemView.Click += ( s, e ) =>
      {
        var loItem = loContext.DataContext;
        if ( moView.ItemClick != null && moView.ItemClick.CanExecute( loItem ) )
          moView.ItemClick.Execute( loItem );
      };
      return ( loHolder );
    }

    public override void OnBindViewHolder( global::Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position )
    {
      ( (MvxRecyclerViewHolder)holder ).BindingContext.DataContext = moItemsSource?.Cast<object>().ElementAtOrDefault( position );
    }
  }
}
