// Stand-in for the Android support library (v4): the fragment manager and its transactions, run on the host's view tree, with a back stack.
using System;
using System.Collections.Generic;
using Android.Views;

namespace Android.Support.V4.App
{
  public partial class FragmentManager : Java.Lang.Object
  {
    public const int PopBackStackInclusive = 1;

    public interface IBackStackEntry
    {
      int Id { get; }
      string Name { get; }
    }

    private readonly FragmentActivity moActivity;
    private readonly Fragment moParent;
    internal readonly List<Fragment> moAdded = new List<Fragment>();
    private readonly List<Fragment> moActive = new List<Fragment>();
    private readonly List<FragmentTransaction> moBackStack = new List<FragmentTransaction>();
    private readonly Queue<Action> moPending = new Queue<Action>();
    private bool mbExecuting;
    private int miNextBackStackId;

    internal FragmentManager( FragmentActivity poActivity, Fragment poParent )
    {
      moActivity = poActivity;
      moParent = poParent;
    }

    internal FragmentActivity Activity => moActivity ?? moParent?.Activity;

    /// <summary>The state fragments of this manager may reach: the host activity's, or the parent fragment's.</summary>
    private int HostState => moParent != null ? moParent.miState : moActivity.FragmentHostState;

    public IList<Fragment> Fragments => moAdded.AsReadOnly();

    public int BackStackEntryCount => moBackStack.Count;

    public IBackStackEntry GetBackStackEntryAt( int piIndex ) => moBackStack[piIndex];

    public FragmentTransaction BeginTransaction() => new FragmentTransaction( this );

    public Fragment FindFragmentByTag( string ptTag )
    {
      for ( int i = moAdded.Count - 1; i >= 0; i-- )
        if ( ptTag != null && moAdded[i].Tag == ptTag )
          return moAdded[i];
      return moActive.FindLast( f => ptTag != null && f.Tag == ptTag );
    }

    public Fragment FindFragmentById( int piId ) => moAdded.FindLast( f => f.Id == piId ) ?? moActive.FindLast( f => f.Id == piId );

    public bool ExecutePendingTransactions()
    {
      bool lbAny = moPending.Count > 0;
      Execute();
      return lbAny;
    }

    /// <summary>
    /// The pop also runs at once here, while the support library defers it the same way as a
    /// commit.
    /// </summary>
    public void PopBackStack() => Enqueue( () => PopTo( null, -1, 0 ) );

    public void PopBackStack( string ptName, int piFlags ) => Enqueue( () => PopTo( ptName, -1, piFlags ) );

    public void PopBackStack( int piId, int piFlags ) => Enqueue( () => PopTo( null, piId, piFlags ) );

    /// <summary>
    /// Called while a transaction runs, this still pops at once, while the support library throws
    /// IllegalStateException because it is already executing transactions.
    /// </summary>
    public bool PopBackStackImmediate()
    {
      Execute();
      return PopTo( null, -1, 0 );
    }

    internal int Commit( FragmentTransaction poTransaction )
    {
      int liId = -1;
      if ( poTransaction.mbAddToBackStack )
        liId = poTransaction.miId = miNextBackStackId++;
      // The transaction runs at once, inside Commit, unless another one is running, while the
      // support library only schedules it to run later on the main thread.
      Enqueue( () =>
      {
        poTransaction.Run( false );
        if ( poTransaction.mbAddToBackStack )
          moBackStack.Add( poTransaction );
      } );
      return liId;
    }

    /// <summary>Runs the action now, or after the transaction that is running (a commit made from inside a lifecycle call).</summary>
    private void Enqueue( Action poAction )
    {
      moPending.Enqueue( poAction );
      Execute();
    }

    private void Execute()
    {
      if ( mbExecuting )
        return;
      mbExecuting = true;
      try
      {
        while ( moPending.Count > 0 )
          moPending.Dequeue()();
      }
      finally
      {
        mbExecuting = false;
      }
    }

    /// <summary>Undoes back-stack entries from the top: the top one (no name, no id), or down to the named one or the one of the id (and it too when inclusive).</summary>
    private bool PopTo( string ptName, int piId, int piFlags )
    {
      if ( moBackStack.Count == 0 )
        return false;
      int liDownTo = moBackStack.Count - 1;
      if ( ptName != null || piId >= 0 )
      {
        liDownTo = moBackStack.FindLastIndex( t => ptName != null ? t.Name == ptName : t.Id == piId );
        if ( liDownTo < 0 )
          return false;
        if ( ( piFlags & PopBackStackInclusive ) == 0 )
          liDownTo++;
      }
      else if ( ( piFlags & PopBackStackInclusive ) != 0 )
        liDownTo = 0;
      if ( liDownTo >= moBackStack.Count )
        return false;
      for ( int i = moBackStack.Count - 1; i >= liDownTo; i-- )
      {
        FragmentTransaction loTransaction = moBackStack[i];
        moBackStack.RemoveAt( i );
        loTransaction.Run( true );
      }
      return true;
    }

    internal ViewGroup FindContainer( int piContainerId )
    {
      Android.Views.View loView = moParent != null ? moParent.View?.FindViewById( piContainerId ) : moActivity.FindViewById( piContainerId );
      return loView as ViewGroup;
    }

    /// <summary>
    /// This is a plain Java.Lang.Exception here, while the support library throws
    /// IllegalArgumentException, whose message also gives the id's resource name.
    /// </summary>
    internal Java.Lang.Exception NoContainer( Fragment poFragment ) =>
      new Java.Lang.Exception( "No view found for id 0x" + poFragment.Id.ToString( "x" ) + " for fragment " + poFragment.GetType().Name );

    internal void AddFragment( Fragment poFragment, ViewGroup poContainer, int piContainerId, string ptTag )
    {
      if ( ptTag != null )
        poFragment.Tag = ptTag;
      poFragment.Id = piContainerId;
      poFragment.FragmentManager = this;
      poFragment.mbDetached = false;
      poFragment.moContainer = poContainer ?? ( piContainerId != 0 ? FindContainer( piContainerId ) : null );
      // in a parent fragment that has no view yet, the container is looked up when the child's view is made
      if ( piContainerId != 0 && poFragment.moContainer == null && ( moParent == null || moParent.View != null ) )
        throw NoContainer( poFragment );
      if ( !moActive.Contains( poFragment ) )
        moActive.Add( poFragment );
      // Adding a fragment that is already added moves it to the end of the list here, while the
      // support library throws IllegalStateException for a fragment that is already added.
      moAdded.Remove( poFragment );
      moAdded.Add( poFragment );
      poFragment.MoveToState( HostState );
    }

    internal void RemoveFragment( Fragment poFragment, bool pbKeep )
    {
      moAdded.Remove( poFragment );
      // a fragment kept for the back stack only loses its view, as on the device
      poFragment.MoveToState( pbKeep ? Math.Min( poFragment.miState, Fragment.CREATED ) : Fragment.INITIALIZING );
      if ( !pbKeep )
        moActive.Remove( poFragment );
    }

    internal void DetachFragment( Fragment poFragment )
    {
      poFragment.mbDetached = true;
      moAdded.Remove( poFragment );
      poFragment.MoveToState( Math.Min( poFragment.miState, Fragment.CREATED ) );
    }

    internal void AttachFragment( Fragment poFragment )
    {
      poFragment.mbDetached = false;
      if ( !moAdded.Contains( poFragment ) )
        moAdded.Add( poFragment );
      poFragment.MoveToState( HostState );
    }

    internal void MoveAllToState( int piState )
    {
      foreach ( Fragment loFragment in moAdded.ToArray() )
        loFragment.MoveToState( loFragment.mbDetached ? Math.Min( piState, Fragment.CREATED ) : piState );
    }
  }

  /// <summary>The operations of one transaction; run forwards on commit and backwards when popped from the back stack.</summary>
  public partial class FragmentTransaction : Java.Lang.Object, FragmentManager.IBackStackEntry
  {
    private enum eOp { Add, Remove, Replace, Attach, Detach }

    private sealed class cOp
    {
      public eOp meOp;
      public Fragment moFragment;
      public int miContainerId;
      public ViewGroup moContainer;
      public string mtTag;
      public List<Fragment> moReplaced = new List<Fragment>();
    }

    private readonly FragmentManager moManager;
    private readonly List<cOp> moOps = new List<cOp>();
    internal bool mbAddToBackStack;
    internal int miId = -1;
    private bool mbCommitted;

    internal FragmentTransaction( FragmentManager poManager )
    {
      moManager = poManager;
    }

    public int Id => miId;

    public string Name { get; private set; }

    private FragmentTransaction Op( eOp peOp, Fragment poFragment, int piContainerId = 0, string ptTag = null, ViewGroup poContainer = null )
    {
      moOps.Add( new cOp { meOp = peOp, moFragment = poFragment, miContainerId = piContainerId, mtTag = ptTag, moContainer = poContainer } );
      return this;
    }

    public FragmentTransaction Add( Fragment poFragment, string ptTag ) => Op( eOp.Add, poFragment, 0, ptTag );
    public FragmentTransaction Add( int piContainerId, Fragment poFragment, string ptTag ) => Op( eOp.Add, poFragment, piContainerId, ptTag );
    /// <summary>Adds into a container given as a view (a pager adapter's page, before its parent's view is set).</summary>
    internal FragmentTransaction Add( ViewGroup poContainer, Fragment poFragment, string ptTag ) => Op( eOp.Add, poFragment, poContainer.Id, ptTag, poContainer );
    public FragmentTransaction Replace( int piContainerId, Fragment poFragment, string ptTag ) => Op( eOp.Replace, poFragment, piContainerId, ptTag );
    public FragmentTransaction Remove( Fragment poFragment ) => Op( eOp.Remove, poFragment );
    public FragmentTransaction Attach( Fragment poFragment ) => Op( eOp.Attach, poFragment );
    public FragmentTransaction Detach( Fragment poFragment ) => Op( eOp.Detach, poFragment );

    public FragmentTransaction AddToBackStack( string ptName )
    {
      mbAddToBackStack = true;
      Name = ptName;
      return this;
    }

    public int Commit()
    {
      // A second commit throws a plain Java.Lang.Exception here, while the support library throws
      // IllegalStateException with the same message.
      if ( mbCommitted )
        throw new Java.Lang.Exception( "commit already called" );
      mbCommitted = true;
      return moManager.Commit( this );
    }

    /// <summary>
    /// Commit here never checks whether the activity's state was saved, so both calls act the same,
    /// while the support library's Commit throws IllegalStateException after that point.
    /// </summary>
    public int CommitAllowingStateLoss() => Commit();

    public void CommitNowAllowingStateLoss()
    {
      Commit();
      moManager.ExecutePendingTransactions();
    }

    internal void Run( bool pbBackwards )
    {
      if ( !pbBackwards )
      {
        foreach ( cOp loOp in moOps )
        {
          switch ( loOp.meOp )
          {
            case eOp.Add:
              moManager.AddFragment( loOp.moFragment, loOp.moContainer, loOp.miContainerId, loOp.mtTag );
              break;
            case eOp.Replace:
              loOp.moReplaced.Clear();
              foreach ( Fragment loOld in moManager.moAdded.ToArray() )
                if ( loOld.Id == loOp.miContainerId && loOld != loOp.moFragment )
                {
                  loOp.moReplaced.Add( loOld );
                  moManager.RemoveFragment( loOld, mbAddToBackStack );
                }
              moManager.AddFragment( loOp.moFragment, loOp.moContainer, loOp.miContainerId, loOp.mtTag );
              break;
            case eOp.Remove:
              moManager.RemoveFragment( loOp.moFragment, mbAddToBackStack );
              break;
            case eOp.Attach:
              moManager.AttachFragment( loOp.moFragment );
              break;
            case eOp.Detach:
              moManager.DetachFragment( loOp.moFragment );
              break;
          }
        }
        return;
      }
      for ( int i = moOps.Count - 1; i >= 0; i-- )
      {
        cOp loOp = moOps[i];
        switch ( loOp.meOp )
        {
          case eOp.Add:
            moManager.RemoveFragment( loOp.moFragment, false );
            break;
          case eOp.Replace:
            moManager.RemoveFragment( loOp.moFragment, false );
            foreach ( Fragment loOld in loOp.moReplaced )
              moManager.AddFragment( loOld, loOld.moContainer, loOld.Id, null );
            break;
          case eOp.Remove:
            moManager.AddFragment( loOp.moFragment, loOp.moFragment.moContainer, loOp.moFragment.Id, null );
            break;
          case eOp.Attach:
            moManager.DetachFragment( loOp.moFragment );
            break;
          case eOp.Detach:
            moManager.AttachFragment( loOp.moFragment );
            break;
        }
      }
    }
  }
}
