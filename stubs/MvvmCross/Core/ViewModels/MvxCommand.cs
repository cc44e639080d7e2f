// Stand-in for MvvmCross, written from the app's callers: commands for bindings and views.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace MvvmCross.Core.ViewModels
{
  public class MvxCommand : ICommand
  {
    readonly Action moExecute;
    readonly Func<bool> moCanExecute;

    public MvxCommand( Action execute, Func<bool> canExecute = null )
    {
      moExecute = execute;
      moCanExecute = canExecute;
    }

    public event EventHandler CanExecuteChanged;

    public bool CanExecute( object parameter = null )
    {
      return ( moCanExecute == null || moCanExecute() );
    }

    public void Execute( object parameter )
    {
      if ( CanExecute( parameter ) )
        moExecute();
    }

    public void Execute()
    {
      Execute( null );
    }
  }

  /// <summary>A null parameter reaches the action as default(T).</summary>
  public class MvxCommand<T> : ICommand
  {
    readonly Action<T> moExecute;

    public MvxCommand( Action<T> execute )
    {
      moExecute = execute;
    }

    public event EventHandler CanExecuteChanged;

    /// <summary>
    /// This stub takes no canExecute function and always returns true, unlike MvvmCross, whose
    /// generic command also accepts a canExecute function.
    /// </summary>
    public bool CanExecute( object parameter )
    {
      return ( true );
    }

    public void Execute( object parameter )
    {
      moExecute( parameter == null ? default( T ) : (T)parameter );
    }
  }

  /// <summary>Runs one execution at a time: while it runs, CanExecute is false and further executions are ignored.</summary>
  public class MvxAsyncCommand : ICommand
  {
    readonly Func<Task> moExecute;
    bool mbIsRunning;

    public MvxAsyncCommand( Func<Task> execute )
    {
      moExecute = execute;
    }

    public event EventHandler CanExecuteChanged;

    public bool CanExecute( object parameter = null )
    {
      return ( !mbIsRunning );
    }

    public async void Execute( object parameter = null )
    {
      await ExecuteAsync();
    }

    public async Task ExecuteAsync()
    {
      if ( mbIsRunning )
        return;
      SetRunning( true );
      try
      {
        await moExecute();
      }
      finally
      {
        SetRunning( false );
      }
    }

    void SetRunning( bool pbIsRunning )
    {
      mbIsRunning = pbIsRunning;
      CanExecuteChanged?.Invoke( this, EventArgs.Empty );
    }
  }
}
