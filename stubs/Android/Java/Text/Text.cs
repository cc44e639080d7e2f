// Stand-in for the Java runtime of Mono.Android: the java.text formats the app asks for, after the culture of this process.
using System.Globalization;

namespace Java.Text
{
  public class DateFormat : Java.Lang.Object
  {
    private readonly string mtPattern;

    internal DateFormat( string ptPattern )
    {
      mtPattern = ptPattern;
    }

    public string Format( Java.Util.Date poDate ) => poDate.Value.ToString( mtPattern, CultureInfo.CurrentCulture );
  }

  public class DecimalFormatSymbols : Java.Lang.Object
  {
    public char DecimalSeparator => CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
  }
}
