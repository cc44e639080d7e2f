// Stand-in for the Android device's launcher: starts the app at its MainLauncher activity, prints the screen after each
// step and takes commands on standard input: tap <id>, type <id> <text>, item <id> <index>, swipe <id> <row>, back, screen,
// wait <ms>, quit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content.Res;
using Android.Views;
using Android.Widget;

static class Program
{
  static readonly int miQuietMs = int.TryParse( Environment.GetEnvironmentVariable( "ANDROID_HOST_IDLE_MS" ), out int i ) ? i : 700;

  static int Main( string[] args )
  {
    Type loMain = MainLauncher( args );
    if ( loMain == null )
    {
      Console.Error.WriteLine( "No activity with [Activity(MainLauncher = true)] found." );
      return 1;
    }
    AndroidHost.Start( loMain );
    Step();
    string lsLine;
    while ( !AndroidHost.Exited && ( lsLine = Console.ReadLine() ) != null )
    {
      lsLine = lsLine.Trim();
      if ( lsLine.Length == 0 || lsLine.StartsWith( "#" ) )
        continue;
      if ( Console.IsInputRedirected )
        Console.WriteLine( "> " + lsLine );
      string[] laWords = lsLine.Split( ' ', 3, StringSplitOptions.RemoveEmptyEntries );
      try
      {
        switch ( laWords[0] )
        {
          case "quit": return 0;
          case "screen": break;
          case "back": AndroidHost.Back(); break;
          case "wait": Thread.Sleep( int.Parse( laWords[1] ) ); break;
          case "tap": AndroidHost.Send( () => Tap( Find( laWords[1] ) ) ); break;
          case "type": AndroidHost.Send( () => Type( Find( laWords[1] ), laWords.Length > 2 ? laWords[2] : "" ) ); break;
          case "item": AndroidHost.Send( () => Item( Find( laWords[1] ), int.Parse( laWords[2] ) ) ); break;
          case "swipe": AndroidHost.Send( () => ( (Com.Telerik.Widget.List.RadListView)Find( laWords[1] ) ).Swipe( int.Parse( laWords[2] ) ) ); break;
          default: Console.WriteLine( "commands: tap <id>, type <id> <text>, item <id> <index>, swipe <id> <row>, back, screen, wait <ms>, quit" ); continue;
        }
      }
      catch ( Exception ex )
      {
        Console.WriteLine( "error: " + ( ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex ).Message );
      }
      Step();
    }
    if ( AndroidHost.Exited )
      Console.WriteLine( "(the app has closed)" );
    return 0;
  }

  /// <summary>The MainLauncher activity of the given app assembly, or of the assemblies beside the launcher.</summary>
  static Type MainLauncher( string[] args )
  {
    IEnumerable<string> loFiles = args.Length > 0 ? new[] { Path.GetFullPath( args[0] ) } : Directory.GetFiles( AppContext.BaseDirectory, "*.dll" );
    foreach ( string lsFile in loFiles )
    {
      Type[] laTypes;
      try
      {
        laTypes = ( args.Length > 0 ? Assembly.LoadFrom( lsFile ) : Assembly.Load( AssemblyName.GetAssemblyName( lsFile ) ) ).GetTypes();
      }
      catch ( ReflectionTypeLoadException ex )
      {
        laTypes = ex.Types.Where( t => t != null ).ToArray();
      }
      catch ( Exception )
      {
        continue;
      }
      Type loMain = laTypes.FirstOrDefault( t => typeof( Activity ).IsAssignableFrom( t ) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true );
      if ( loMain != null )
        return loMain;
    }
    return null;
  }

  /// <summary>Waits until the app is idle, then prints what the device shows.</summary>
  static void Step()
  {
    if ( !AndroidHost.WaitIdle( miQuietMs ) )
      Console.WriteLine( "(the app is still busy)" );
    AndroidHost.Send( Print );
  }

  static ViewGroup Root( object screen ) => screen is Activity loActivity ? loActivity.WindowContent : ( (Dialog)screen )?.WindowContent;

  static void Print()
  {
    while ( AndroidHost.Messages.TryDequeue( out string lsMessage ) )
      Console.WriteLine( "* " + lsMessage );
    object loScreen = AndroidHost.TopScreen;
    var loText = new StringBuilder();
    if ( loScreen is Dialog loDialog )
      loText.AppendLine( $"== dialog {loDialog.GetType().Name} over {loDialog.OwnerActivity?.GetType().Name}" );
    else if ( loScreen is Activity loActivity )
      loText.AppendLine( $"== activity {loActivity.GetType().Name}" + ( loActivity.Title != null ? $" \"{loActivity.Title}\"" : "" ) );
    else
      loText.AppendLine( "== (no activity)" );
    if ( Root( loScreen ) is ViewGroup loRoot )
      for ( int i = 0; i < loRoot.ChildCount; i++ )
        Print( loText, loRoot.GetChildAt( i ), "/" + i, 0 );
    Console.Write( loText );
  }

  static void Print( StringBuilder text, View view, string path, int depth )
  {
    if ( view.Visibility != ViewStates.Visible )
      return;
    text.Append( ' ', depth * 2 ).Append( Name( view, path ) ).Append( ' ' ).Append( view.GetType().Name.Split( '`' )[0] );
    switch ( view )
    {
      case CompoundButton loCheck: text.Append( loCheck.Checked ? " [x]" : " [ ]" ); break;
      case DatePicker loDate: text.Append( $" {loDate.DateTime:yyyy-MM-dd}" ); break;
      case TimePicker loTime: text.Append( $" {loTime.Hour:00}:{loTime.Minute:00}" ); break;
      case Spinner loSpinner: text.Append( $" selected {loSpinner.SelectedItemPosition}" ); break;
    }
    if ( view is TextView loTextView )
      text.Append( loTextView.Text.Length > 0 || loTextView.Hint == null ? $" \"{loTextView.Text.Replace( "\n", "\\n" )}\"" : $" hint \"{loTextView.Hint}\"" );
    text.AppendLine( view.Enabled ? "" : " (disabled)" );
    if ( view is ViewGroup loGroup )
      for ( int i = 0; i < loGroup.ChildCount; i++ )
        Print( text, loGroup.GetChildAt( i ), path + "/" + i, depth + 1 );
  }

  /// <summary>The id's name from the layout, else the view's path of child indices from the screen's root.</summary>
  static string Name( View view, string path ) => ( view.Id != View.NoId ? Resources.System.GetResourceEntryName( view.Id ) : null ) ?? ( path.Length == 0 ? "/" : path );

  static View Find( string name )
  {
    ViewGroup loRoot = Root( AndroidHost.TopScreen ) ?? throw new InvalidOperationException( "nothing is shown" );
    if ( name.StartsWith( "/" ) )
      return name.Split( '/', StringSplitOptions.RemoveEmptyEntries ).Aggregate( (View)loRoot, ( v, s ) => ( v as ViewGroup )?.GetChildAt( int.Parse( s ) ) )
             ?? throw new ArgumentException( "no view at " + name );
    return All( loRoot ).Where( v => v.Id != View.NoId && Resources.System.GetResourceEntryName( v.Id ) == name )
             .OrderBy( v => Shown( v ) ? 0 : 1 ).FirstOrDefault() ?? throw new ArgumentException( "no view " + name + " on the screen" );
  }

  static IEnumerable<View> All( View view ) =>
    new[] { view }.Concat( view is ViewGroup loGroup ? Enumerable.Range( 0, loGroup.ChildCount ).SelectMany( i => All( loGroup.GetChildAt( i ) ) ) : Enumerable.Empty<View>() );

  static bool Shown( View view ) => view.Visibility == ViewStates.Visible && ( view.Parent is not View loParent || Shown( loParent ) );

  /// <summary>A tap goes to the view, else up to the first parent that takes clicks; a list's item is item-clicked.</summary>
  static void Tap( View view )
  {
    if ( !view.Enabled || !Shown( view ) )
      throw new InvalidOperationException( "the view is not enabled or not shown" );
    ( AndroidHost.TopScreen as Activity )?.DispatchTouchEvent( new MotionEvent( MotionEventActions.Down ) );
    for ( View loView = view; loView != null; loView = loView.Parent as View )
    {
      if ( loView.Parent is AdapterView loList )
      {
        int liIndex = loList.IndexOfChild( loView );
        loList.PerformItemClick( loView, liIndex, loList.GetItemIdAtPosition( liIndex ) );
        return;
      }
      if ( loView.PerformClick() )
        return;
    }
  }

  static void Type( View view, string text )
  {
    switch ( view )
    {
      case DatePicker loDate:
        DateTime ldDate = DateTime.Parse( text );
        loDate.UpdateDate( ldDate.Year, ldDate.Month - 1, ldDate.Day );
        break;
      case TimePicker loTime:
        TimeSpan loSpan = TimeSpan.Parse( text );
        (loTime.Hour, loTime.Minute) = (loSpan.Hours, loSpan.Minutes);
        break;
      case TextView loTextView:
        loTextView.RequestFocus();
        loTextView.Text = text;
        break;
      default:
        throw new ArgumentException( "no text can be typed into a " + view.GetType().Name );
    }
  }

  /// <summary>Picks an item: a list's item is clicked, a spinner's selected; a pager (CurrentItem) turns to it; else the child is tapped.</summary>
  static void Item( View view, int index )
  {
    if ( view is Spinner loSpinner )
      loSpinner.SetSelection( index );
    else if ( view is AdapterView loList )
      loList.PerformItemClick( loList.GetChildAt( index ), index, loList.GetItemIdAtPosition( index ) );
    else if ( view.GetType().GetProperty( "CurrentItem" ) is PropertyInfo loPage && loPage.CanWrite )
      loPage.SetValue( view, index );
    else
      Tap( ( (ViewGroup)view ).GetChildAt( index ) ?? throw new ArgumentException( "no item " + index ) );
  }
}
