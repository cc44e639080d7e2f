// Stand-in for MvvmCross (Android part): one binding between a view's property or event and a property path of the data context.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Input;
using Android.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Converters;

namespace MvvmCross.Binding.Droid.Binders
{
  /// <summary>The value converters by name (the class name without "ValueConverter" or "Converter").</summary>
  public static class MvxValueConverterRegistry
  {
    static readonly Dictionary<string, IMvxValueConverter> moConverters = new Dictionary<string, IMvxValueConverter>();

    public static void AddOrOverwrite( string ptName, IMvxValueConverter poConverter )
    {
      moConverters[ptName] = poConverter;
    }

    public static IMvxValueConverter Find( string ptName )
    {
      return ( ptName != null && moConverters.TryGetValue( ptName, out var loConverter ) ? loConverter : null );
    }

    /// <summary>Registers every converter with a public parameterless constructor of the assemblies.</summary>
    public static void Fill( IEnumerable<Assembly> paAssemblies )
    {
      foreach ( var loType in paAssemblies.Distinct().SelectMany( a => a.GetTypes() ) )
      {
        if ( loType.IsAbstract || loType.IsGenericTypeDefinition || !typeof( IMvxValueConverter ).IsAssignableFrom( loType ) || loType.GetConstructor( Type.EmptyTypes ) == null )
          continue;
        var ltName = loType.Name.EndsWith( "ValueConverter" ) ? loType.Name.Substring( 0, loType.Name.Length - 14 )
                   : loType.Name.EndsWith( "Converter" ) ? loType.Name.Substring( 0, loType.Name.Length - 9 ) : loType.Name;
        AddOrOverwrite( ltName, (IMvxValueConverter)Activator.CreateInstance( loType ) );
      }
    }
  }

  /// <summary>The visibility plugin's converters: true is Visible (Inverted: Gone); a non-bool value counts as true when it is not null.</summary>
  public class MvxVisibilityValueConverter : MvxValueConverter
  {
    readonly bool mbInverted;

    public MvxVisibilityValueConverter( bool pbInverted )
    {
      mbInverted = pbInverted;
    }

    public override object Convert( object value, Type targetType, object parameter, CultureInfo culture )
    {
      // A non-bool value counts as visible whenever it is not null, and the parameter is ignored.
      // The visibility plugin differs: it treats zero or negative numbers and empty or blank text
      // as false, and compares an int with a given parameter.
      bool lbVisible = value is bool lb ? lb : value != null;
      return ( lbVisible != mbInverted ? ViewStates.Visible : ViewStates.Gone );
    }
  }

  public class MvxViewBinding
  {
    readonly View moView;
    readonly MvxBindingDescription moDescription;
    readonly SynchronizationContext moUiContext = SynchronizationContext.Current;
    readonly PropertyInfo moTargetProperty;
    readonly List<Action> maUnsubscribe = new List<Action>();
    object moRoot;
    object moSourceValue;
    bool mbUpdatingTarget;

    public MvxViewBinding( View poView, MvxBindingDescription poDescription )
    {
      moView = poView;
      moDescription = poDescription;
      moTargetProperty = FindProperty( poView.GetType(), poDescription.TargetName );
      if ( moTargetProperty == null )
      {
        // A target name that is neither a public property nor an event of the view leaves this
        // binding inert, with no warning. MvvmCross reports such a failed target binding in its
        // trace.
        var loEvent = poView.GetType().GetEvent( poDescription.TargetName );
        if ( loEvent != null )
          loEvent.AddEventHandler( poView, Handler( loEvent, nameof( OnTargetEvent ) ) );
      }
      else if ( poDescription.Mode != "OneWay" && poDescription.Mode != "OneTime" )
      {
        var ltName = poDescription.TargetName;
        // View-to-source updates come only from an event named AfterTextChanged, CheckedChange or
        // the property name plus "Changed". MvvmCross instead uses target bindings registered for
        // each view type and property.
        var loChanged = poView.GetType().GetEvent( ltName == "Text" ? "AfterTextChanged" : ltName == "Checked" ? "CheckedChange" : ltName + "Changed" );
        if ( loChanged != null )
          loChanged.AddEventHandler( poView, Handler( loChanged, nameof( OnTargetChanged ) ) );
      }
    }

    Delegate Handler( EventInfo poEvent, string ptMethod )
    {
      return ( Delegate.CreateDelegate( poEvent.EventHandlerType, this, typeof( MvxViewBinding ).GetMethod( ptMethod, BindingFlags.NonPublic | BindingFlags.Instance ) ) );
    }

    /// <summary>The most derived public instance property of that name (a view model type hides its base's with "new").</summary>
    static PropertyInfo FindProperty( Type poType, string ptName )
    {
      for ( var loType = poType; loType != null; loType = loType.BaseType )
      {
        var loProperty = loType.GetProperty( ptName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly );
        if ( loProperty != null && loProperty.GetIndexParameters().Length == 0 )
          return ( loProperty );
      }
      return ( null );
    }

    public void SetDataContext( object poRoot )
    {
      moRoot = poRoot;
      UpdateFromSource();
    }

    /// <summary>Walks the path (watching each object on it), then hands the value through the converter to the view.</summary>
    void UpdateFromSource()
    {
      foreach ( var loUnsubscribe in maUnsubscribe )
        loUnsubscribe();
      maUnsubscribe.Clear();

      object loValue = Walk( moDescription.SourcePath );
      moSourceValue = loValue;
      if ( moTargetProperty == null )
        return;

      var loConverter = MvxValueConverterRegistry.Find( moDescription.Converter );
      if ( loConverter != null )
        loValue = loConverter.Convert( loValue, moTargetProperty.PropertyType, Parameter(), CultureInfo.CurrentUICulture );
      if ( loValue == MvxBindingConstant.UnsetValue || ( loValue == null && moDescription.FallbackValue != null ) )
        loValue = moDescription.FallbackValue;
      if ( !TryCoerce( loValue, moTargetProperty.PropertyType, out loValue ) || !moTargetProperty.CanWrite
           || ( moTargetProperty.CanRead && Equals( moTargetProperty.GetValue( moView ), loValue ) ) )
        return;
      mbUpdatingTarget = true;
      try
      {
        moTargetProperty.SetValue( moView, loValue );
      }
      finally
      {
        mbUpdatingTarget = false;
      }
    }

    /// <summary>The value at the path from the data context, watching each object on it.</summary>
    object Walk( string ptPath )
    {
      object loValue = moRoot;
      foreach ( var ltSegment in Segments( ptPath ) )
      {
        if ( loValue == null )
          break;
        if ( loValue is INotifyPropertyChanged loNotifying )
        {
          var ltName = ltSegment.StartsWith( "[" ) ? "Item[]" : ltSegment;
          PropertyChangedEventHandler loHandler = ( s, e ) =>
          {
            if ( string.IsNullOrEmpty( e.PropertyName ) || e.PropertyName == ltName || ( ltName == "Item[]" && e.PropertyName == "Item" ) )
              OnUiThread( UpdateFromSource );
          };
          loNotifying.PropertyChanged += loHandler;
          maUnsubscribe.Add( () => loNotifying.PropertyChanged -= loHandler );
        }
        loValue = GetSegment( loValue, ltSegment );
      }
      return ( loValue );
    }

    /// <summary>The converter's parameter: the value at the Tibet form's second path, else the ConverterParameter.</summary>
    object Parameter()
    {
      return ( moDescription.ConverterParameterPath != null ? Walk( moDescription.ConverterParameterPath ) : moDescription.ConverterParameter );
    }

    /// <summary>The view changed its value: back through the converter into the last property of the path.</summary>
    void OnTargetChanged( object sender, EventArgs e )
    {
      if ( mbUpdatingTarget || moRoot == null )
        return;
      var laSegments = Segments( moDescription.SourcePath );
      if ( laSegments.Count == 0 )
        return;
      object loOwner = moRoot;
      foreach ( var ltSegment in laSegments.Take( laSegments.Count - 1 ) )
        loOwner = loOwner == null ? null : GetSegment( loOwner, ltSegment );
      var ltLast = laSegments[laSegments.Count - 1];
      var loProperty = loOwner == null ? null : ltLast.StartsWith( "[" ) ? loOwner.GetType().GetProperty( "Item" ) : FindProperty( loOwner.GetType(), ltLast );
      if ( loProperty == null || loProperty.SetMethod == null || !loProperty.SetMethod.IsPublic )
        return;

      object loValue = moTargetProperty.GetValue( moView );
      var loConverter = MvxValueConverterRegistry.Find( moDescription.Converter );
      if ( loConverter != null )
        loValue = loConverter.ConvertBack( loValue, loProperty.PropertyType, moDescription.ConverterParameter, CultureInfo.CurrentUICulture );
      if ( loValue == MvxBindingConstant.UnsetValue || !TryCoerce( loValue, loProperty.PropertyType, out loValue ) )
        return;
      if ( ltLast.StartsWith( "[" ) )
        loProperty.SetValue( loOwner, loValue, new object[] { Index( ltLast, loProperty ) } );
      else
        loProperty.SetValue( loOwner, loValue );
    }

    /// <summary>An event target (Click, LongClick, ...) executes the bound command.</summary>
    void OnTargetEvent( object sender, EventArgs e )
    {
      if ( moSourceValue is ICommand loCommand && loCommand.CanExecute( null ) )
        loCommand.Execute( null );
    }

    List<string> Segments( string ptPath )
    {
      var laSegments = new List<string>();
      foreach ( var ltPart in ptPath.Trim().Split( '.' ) )
      {
        var ltName = ltPart.Trim();
        int liBracket = ltName.IndexOf( '[' );
        if ( liBracket > 0 )
        {
          laSegments.Add( ltName.Substring( 0, liBracket ) );
          ltName = ltName.Substring( liBracket );
        }
        if ( ltName.Length > 0 )
          laSegments.Add( ltName );
      }
      return ( laSegments );
    }

    static object GetSegment( object poOwner, string ptSegment )
    {
      if ( ptSegment.StartsWith( "[" ) )
      {
        var loIndexer = poOwner.GetType().GetProperties().FirstOrDefault( p => p.GetIndexParameters().Length == 1 );
        if ( loIndexer == null )
          return ( null );
        return ( loIndexer.GetValue( poOwner, new object[] { Index( ptSegment, loIndexer ) } ) );
      }
      return ( FindProperty( poOwner.GetType(), ptSegment )?.GetValue( poOwner ) );
    }

    static object Index( string ptSegment, PropertyInfo poIndexer )
    {
      var ltIndex = ptSegment.Trim( '[', ']', ' ' ).Trim( '\'', '"' );
      return ( MvxBundle.Parse( ltIndex, poIndexer.GetIndexParameters()[0].ParameterType ) );
    }

    /// <summary>Makes the value fit the property: text from anything, ViewStates from a bool, numbers and dates from text.</summary>
    static bool TryCoerce( object poValue, Type poType, out object poResult )
    {
      poResult = poValue;
      if ( poValue == null )
        return ( !poType.IsValueType || Nullable.GetUnderlyingType( poType ) != null );
      if ( poType.IsInstanceOfType( poValue ) )
        return ( true );
      if ( poType == typeof( string ) )
      {
        poResult = poValue is IFormattable loFormattable ? loFormattable.ToString( null, CultureInfo.CurrentCulture ) : poValue.ToString();
        return ( true );
      }
      if ( poType == typeof( ViewStates ) && poValue is bool lbVisible )
      {
        poResult = lbVisible ? ViewStates.Visible : ViewStates.Gone;
        return ( true );
      }
      try
      {
        var loType = Nullable.GetUnderlyingType( poType ) ?? poType;
        poResult = poValue is string ltText ? ( ltText.Length == 0 && loType != poType ? null : loType.IsEnum ? Enum.Parse( loType, ltText ) : Convert.ChangeType( ltText, loType, CultureInfo.CurrentCulture ) )
                 : Convert.ChangeType( poValue, loType, CultureInfo.CurrentCulture );
        return ( true );
      }
      catch ( Exception )
      {
        return ( false );
      }
    }

    void OnUiThread( Action poAction )
    {
      if ( moUiContext == null || SynchronizationContext.Current == moUiContext )
        poAction();
      else
        moUiContext.Post( _ => poAction(), null );
    }
  }
}
