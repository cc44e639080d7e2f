// Stand-in for MvvmCross (Android part): reads MvxBind / MvxLang texts in the Swiss syntax ("Text Name, Converter=X, ConverterParameter=1; Click Save")
// and the Tibet converter call "Text cX(Name, UnitPath)", whose second path is the parameter.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MvvmCross.Binding.Droid.Binders
{
  /// <summary>One "Target Path, Key=Value, ..." part of a binding text.</summary>
  public class MvxBindingDescription
  {
    public string TargetName;
    public string SourcePath = "";
    public string Converter;
    public object ConverterParameter;
    /// <summary>Tibet form "Converter(Path, ParameterPath)": the path whose value is the converter's parameter.</summary>
    public string ConverterParameterPath;
    public string FallbackValue;
    public string Mode;
  }

  public static class MvxBindingParser
  {
    /// <summary>The parts of an MvxBind text; for MvxLang ("Text Key") the path reads the data context's indexer with the key.</summary>
    public static List<MvxBindingDescription> Parse( string ptText, bool pbLanguage = false )
    {
      var laResult = new List<MvxBindingDescription>();
      foreach ( var ltPart in Split( ptText ?? "", ';' ) )
      {
        var ltTrimmed = ltPart.Trim();
        if ( ltTrimmed.Length == 0 )
          continue;
        int liSpace = ltTrimmed.IndexOfAny( new[] { ' ', '\t', '\r', '\n' } );
        var loDescription = new MvxBindingDescription { TargetName = liSpace < 0 ? ltTrimmed : ltTrimmed.Substring( 0, liSpace ) };
        var laItems = Split( liSpace < 0 ? "" : ltTrimmed.Substring( liSpace + 1 ), ',' );
        for ( int i = 0; i < laItems.Count; i++ )
        {
          var ltItem = laItems[i].Trim();
          int liEquals = ltItem.IndexOf( '=' );
          int liOpen = ltItem.IndexOf( '(' );
          if ( i == 0 && liOpen > 0 && ltItem.EndsWith( ")" ) && ( liEquals < 0 || liEquals > liOpen ) )
          {
            var laArguments = Split( ltItem.Substring( liOpen + 1, ltItem.Length - liOpen - 2 ), ',' );
            loDescription.Converter = ltItem.Substring( 0, liOpen ).Trim();
            loDescription.SourcePath = laArguments[0].Trim();
            loDescription.ConverterParameterPath = laArguments.Count > 1 ? laArguments[1].Trim() : null;
            continue;
          }
          if ( i == 0 && ( liEquals < 0 || ltItem.StartsWith( "'" ) || ltItem.StartsWith( "\"" ) ) )
          {
            loDescription.SourcePath = pbLanguage ? "[" + Unquote( ltItem ) + "]" : ltItem;
            continue;
          }
          if ( liEquals < 0 )
            continue;
          var ltKey = ltItem.Substring( 0, liEquals ).Trim();
          var ltValue = ltItem.Substring( liEquals + 1 ).Trim();
          if ( ltKey == "Converter" )
            loDescription.Converter = Unquote( ltValue );
          else if ( ltKey == "ConverterParameter" )
            loDescription.ConverterParameter = Literal( ltValue );
          else if ( ltKey == "FallbackValue" )
            loDescription.FallbackValue = Unquote( ltValue );
          else if ( ltKey == "Mode" )
            loDescription.Mode = ltValue;
        }
        if ( pbLanguage )
          loDescription.Mode = "OneWay";
        laResult.Add( loDescription );
      }
      return ( laResult );
    }

    /// <summary>A quoted text is a string, true/false a bool, a whole number an int, another number a double, the rest a string.</summary>
    static object Literal( string ptValue )
    {
      if ( ptValue.StartsWith( "'" ) || ptValue.StartsWith( "\"" ) )
        return ( Unquote( ptValue ) );
      if ( bool.TryParse( ptValue, out var lbValue ) )
        return ( lbValue );
      if ( int.TryParse( ptValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out var liValue ) )
        return ( liValue );
      if ( double.TryParse( ptValue, NumberStyles.Float, CultureInfo.InvariantCulture, out var ldValue ) )
        return ( ldValue );
      return ( ptValue );
    }

    static string Unquote( string ptValue )
    {
      ptValue = ptValue.Trim();
      if ( ptValue.Length >= 2 && ( ptValue[0] == '\'' || ptValue[0] == '"' ) && ptValue[ptValue.Length - 1] == ptValue[0] )
        return ( ptValue.Substring( 1, ptValue.Length - 2 ) );
      return ( ptValue );
    }

    /// <summary>Splits at the separator outside quotes and brackets.</summary>
    static List<string> Split( string ptText, char pcSeparator )
    {
      var laParts = new List<string>();
      var loCurrent = new StringBuilder();
      char lcQuote = '\0';
      int liDepth = 0;
      foreach ( var lc in ptText )
      {
        if ( lcQuote != '\0' )
        {
          if ( lc == lcQuote )
            lcQuote = '\0';
        }
        else if ( lc == '\'' || lc == '"' )
          lcQuote = lc;
        else if ( lc == '(' || lc == '[' )
          liDepth++;
        else if ( lc == ')' || lc == ']' )
          liDepth--;
        else if ( lc == pcSeparator && liDepth == 0 )
        {
          laParts.Add( loCurrent.ToString() );
          loCurrent.Clear();
          continue;
        }
        loCurrent.Append( lc );
      }
      laParts.Add( loCurrent.ToString() );
      return ( laParts );
    }
  }
}
