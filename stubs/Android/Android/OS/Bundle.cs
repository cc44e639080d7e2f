// Stand-in for the Android host: a bundle of saved or handed-over values, binders, background tasks and build facts.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Android.OS
{
  public partial class Bundle : Java.Lang.Object
  {
    readonly Dictionary<string, object> moValues = new Dictionary<string, object>();

    public object Get( string key ) => moValues.TryGetValue( key, out object loValue ) ? loValue : null;

    internal void Put( string key, object value ) => moValues[key] = value;

    public void PutString( string key, string value ) => Put( key, value );
    public string GetString( string key ) => Get( key ) as string;
    public void Clear() => moValues.Clear();

    public void PutAll( Bundle bundle )
    {
      foreach ( var loPair in bundle.moValues )
        moValues[loPair.Key] = loPair.Value;
    }
  }

  public partial class PersistableBundle : Bundle
  {
  }

  public interface IParcelable
  {
  }

  public interface IBinder
  {
  }

  public partial class Binder : Java.Lang.Object, IBinder
  {
  }

  /// <summary>Runs DoInBackground on the thread pool and OnPostExecute/OnCancelled back on the UI thread.</summary>
  public abstract partial class AsyncTask : Java.Lang.Object
  {
    public bool IsCancelled { get; private set; }

    protected abstract Java.Lang.Object DoInBackground( params Java.Lang.Object[] @params );

    protected virtual void OnPreExecute()
    {
    }

    protected virtual void OnPostExecute( Java.Lang.Object result )
    {
    }

    protected virtual void OnCancelled()
    {
    }

    /// <summary>
    /// Always returns true and ignores mayInterruptIfRunning, unlike Android, which returns false
    /// when the task has already finished or been cancelled, and may interrupt the running thread.
    /// </summary>
    public bool Cancel( bool mayInterruptIfRunning ) => IsCancelled = true;

    /// <summary>
    /// Nothing stops the same task from running twice here, unlike Android, which throws
    /// IllegalStateException on a second Execute.
    /// </summary>
    public AsyncTask Execute( params Java.Lang.Object[] @params )
    {
      OnPreExecute();
      Task.Run( () => DoInBackground( @params ) ).ContinueWith( t =>
      {
        if ( IsCancelled || t.IsFaulted )
          OnCancelled();
        else
          OnPostExecute( t.Result );
        if ( t.IsFaulted )
          Android.App.AndroidHost.Messages.Enqueue( "crash: " + t.Exception.InnerException );
      }, Android.App.AndroidHost.Scheduler );
      return this;
    }
  }

  public static partial class Environment
  {
    public const string DirectoryDownloads = "Download";

    /// <summary>A public folder under the host's external storage (ANDROID_HOST_DATA, or a folder under the temp folder).</summary>
    public static Java.IO.File GetExternalStoragePublicDirectory( string type ) =>
      new Java.IO.File( System.IO.Directory.CreateDirectory( System.IO.Path.Combine( Android.App.AndroidHost.DataFolder, "sdcard", type ) ).FullName );
  }

  public static partial class Build
  {
    public static string Device = "stand-in";
    public static string Model = "Android host stand-in";
    public static string Product = "stand-in";

    public static class VERSION
    {
      public static BuildVersionCodes SdkInt = BuildVersionCodes.M;
      public static string Incremental = "1";
    }
  }

  public enum BuildVersionCodes
  {
    Lollipop = 21,
    LollipopMr1 = 22,
    M = 23,
    N = 24,
  }
}
