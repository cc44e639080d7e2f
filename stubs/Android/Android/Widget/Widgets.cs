// Stand-in for the Android host: the widgets the app's layouts and code use (texts, buttons, checks, layouts, pickers, toasts).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
  public partial class TextView : View
  {
    string msText = "";

    public TextView( Context context ) : base( context )
    {
    }

    /// <summary>Setting a new text raises TextChanged and AfterTextChanged, as typing does.</summary>
    public virtual string Text
    {
      get => msText;
      set
      {
        string lsOld = msText;
        // Equal text returns without raising events. The platform's setText notifies its text
        // watchers even for the same text.
        if ( lsOld == ( value ?? "" ) )
          return;
        msText = value ?? "";
        TextChanged?.Invoke( this, new TextChangedEventArgs( msText, 0, lsOld.Length, msText.Length ) );
        AfterTextChanged?.Invoke( this, new AfterTextChangedEventArgs() );
      }
    }

    public string Hint { get; set; }
    public bool AllCaps { get; private set; }
    public ColorStateList TextColors { get; private set; }
    public Android.Text.Method.IMovementMethod MovementMethod { get; set; }

    public event EventHandler<TextChangedEventArgs> TextChanged;
    public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

    public void SetTextColor( ColorStateList colors ) => TextColors = colors;

    public void SetAllCaps( bool allCaps ) => AllCaps = allCaps;
  }

  public partial class Button : TextView
  {
    public Button( Context context ) : base( context )
    {
    }
  }

  public partial class EditText : TextView
  {
    public EditText( Context context ) : base( context )
    {
    }
  }

  public partial class CompoundButton : Button
  {
    bool mbChecked;

    public CompoundButton( Context context ) : base( context )
    {
    }

    public bool Checked
    {
      get => mbChecked;
      set
      {
        if ( mbChecked == value )
          return;
        mbChecked = value;
        CheckedChange?.Invoke( this, new CheckedChangeEventArgs( value ) );
      }
    }

    public event EventHandler<CheckedChangeEventArgs> CheckedChange;

    public virtual void Toggle() => Checked = !Checked;

    /// <summary>
    /// Always true here, while the platform's CompoundButton returns whether a click listener
    /// handled the click.
    /// </summary>
    public override bool PerformClick()
    {
      Toggle();
      base.PerformClick();
      return true;
    }

    public class CheckedChangeEventArgs : EventArgs
    {
      public CheckedChangeEventArgs( bool isChecked )
      {
        IsChecked = isChecked;
      }

      public bool IsChecked { get; }
    }
  }

  public partial class CheckBox : CompoundButton
  {
    public CheckBox( Context context ) : base( context )
    {
    }
  }

  public partial class Switch : CompoundButton
  {
    public Switch( Context context ) : base( context )
    {
    }
  }

  /// <summary>A tap checks it and unchecks the other radio buttons of its group.</summary>
  public partial class RadioButton : CompoundButton
  {
    public RadioButton( Context context ) : base( context )
    {
    }

    public override void Toggle()
    {
      // Only a tap through Toggle unchecks the sibling buttons, and setting Checked to true
      // directly leaves them checked. The platform's RadioGroup keeps a single button checked
      // however it was set.
      if ( Parent is RadioGroup loGroup )
        for ( int i = 0; i < loGroup.ChildCount; i++ )
          if ( loGroup.GetChildAt( i ) is RadioButton loOther && loOther != this )
            loOther.Checked = false;
      Checked = true;
    }
  }

  public partial class ImageView : View
  {
    public ImageView( Context context ) : base( context )
    {
    }

    public int ImageResource { get; private set; }
    public Android.Graphics.Bitmap ImageBitmap { get; private set; }

    public void SetImageResource( int resId ) => ImageResource = resId;

    public void SetImageBitmap( Android.Graphics.Bitmap bm ) => ImageBitmap = bm;
  }

  public partial class ImageButton : ImageView
  {
    public ImageButton( Context context ) : base( context )
    {
    }
  }

  public partial class ProgressBar : View
  {
    public ProgressBar( Context context ) : base( context )
    {
    }

    public int Progress { get; set; }
    public int Max { get; set; } = 100;
  }

  public partial class Space : View
  {
    public Space( Context context ) : base( context )
    {
    }
  }

  public partial class FrameLayout : ViewGroup
  {
    public FrameLayout( Context context ) : base( context )
    {
    }
  }

  public partial class LinearLayout : ViewGroup
  {
    public LinearLayout( Context context ) : base( context )
    {
    }
  }

  public partial class RelativeLayout : ViewGroup
  {
    public RelativeLayout( Context context ) : base( context )
    {
    }
  }

  public partial class TableLayout : LinearLayout
  {
    public TableLayout( Context context ) : base( context )
    {
    }
  }

  public partial class TableRow : LinearLayout
  {
    public TableRow( Context context ) : base( context )
    {
    }
  }

  public partial class RadioGroup : LinearLayout
  {
    public RadioGroup( Context context ) : base( context )
    {
    }
  }

  public partial class ScrollView : FrameLayout
  {
    public ScrollView( Context context ) : base( context )
    {
    }
  }

  public partial class HorizontalScrollView : FrameLayout
  {
    public HorizontalScrollView( Context context ) : base( context )
    {
    }
  }

  /// <summary>The date shown; Month counts from 0 as on Android.</summary>
  public partial class DatePicker : FrameLayout
  {
    public DatePicker( Context context ) : base( context )
    {
      var ldNow = System.DateTime.Today;
      (Year, Month, DayOfMonth) = (ldNow.Year, ldNow.Month - 1, ldNow.Day);
    }

    public int Year { get; private set; }
    public int Month { get; private set; }
    public int DayOfMonth { get; private set; }
    public DateTime DateTime => new DateTime( Year, Month + 1, DayOfMonth );

    public event EventHandler<DateChangedEventArgs> DateChanged;

    public void UpdateDate( int year, int month, int dayOfMonth )
    {
      (Year, Month, DayOfMonth) = (year, month, dayOfMonth);
      // DateChanged is raised even when the date is unchanged, while the platform's UpdateDate
      // returns early for the same date.
      DateChanged?.Invoke( this, new DateChangedEventArgs( year, month, dayOfMonth ) );
    }

    public class DateChangedEventArgs : EventArgs
    {
      public DateChangedEventArgs( int year, int monthOfYear, int dayOfMonth )
      {
        (Year, MonthOfYear, DayOfMonth) = (year, monthOfYear, dayOfMonth);
      }

      public int Year { get; }
      public int MonthOfYear { get; }
      public int DayOfMonth { get; }
    }
  }

  public partial class TimePicker : FrameLayout
  {
    int miHour = System.DateTime.Now.Hour, miMinute = System.DateTime.Now.Minute;

    public TimePicker( Context context ) : base( context )
    {
    }

    public bool Is24HourView { get; private set; }

    public int Hour
    {
      get => miHour;
      set => SetTime( value, miMinute );
    }

    public int Minute
    {
      get => miMinute;
      set => SetTime( miHour, value );
    }

    public event EventHandler<TimeChangedEventArgs> TimeChanged;

    public void SetIs24HourView( Java.Lang.Boolean is24HourView ) => Is24HourView = is24HourView == Java.Lang.Boolean.True;

    void SetTime( int hour, int minute )
    {
      (miHour, miMinute) = (hour, minute);
      TimeChanged?.Invoke( this, new TimeChangedEventArgs( hour, minute ) );
    }

    public class TimeChangedEventArgs : EventArgs
    {
      public TimeChangedEventArgs( int hourOfDay, int minute )
      {
        (HourOfDay, Minute) = (hourOfDay, minute);
      }

      public int HourOfDay { get; }
      public int Minute { get; }
    }
  }

  /// <summary>A toast: the device shows its text once (AndroidHost.Messages).</summary>
  public partial class Toast : Java.Lang.Object
  {
    string msText;

    /// <summary>
    /// The context and duration are ignored. Show only queues the text with a prefix, and nothing
    /// is timed.
    /// </summary>
    public static Toast MakeText( Context context, string text, ToastLength duration ) => new Toast { msText = text };

    public void Show() => Android.App.AndroidHost.Messages.Enqueue( "toast: " + msText );
  }

  public enum ToastLength
  {
    Short = 0,
    Long = 1,
  }
}

namespace Android.Text
{
  public class TextChangedEventArgs : EventArgs
  {
    public TextChangedEventArgs( IEnumerable<char> text, int start, int before, int after )
    {
      (Text, Start, BeforeCount, AfterCount) = (text, start, before, after);
    }

    public IEnumerable<char> Text { get; }
    public int Start { get; }
    public int BeforeCount { get; }
    public int AfterCount { get; }
  }

  public class AfterTextChangedEventArgs : EventArgs
  {
  }
}
