// Stand-in for Android.Text.Format of Mono.Android: the device's date and time formats are those of this process's culture.
using System.Globalization;
using Android.Content;

namespace Android.Text.Format
{
  public static class DateFormat
  {
    public static Java.Text.DateFormat GetDateFormat( Context poContext ) => new Java.Text.DateFormat( CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern );

    public static Java.Text.DateFormat GetTimeFormat( Context poContext ) => new Java.Text.DateFormat( CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern );
  }
}
