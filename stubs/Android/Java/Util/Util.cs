// Stand-in for the Java runtime of Mono.Android: the java.util types the app names (list, locale, UUID, date).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Java.Util
{
  /// <summary>java.util.ArrayList; also a .NET IList, since the app hands one to a constructor taking IList.</summary>
  public class ArrayList : Java.Lang.Object, Java.Lang.IIterable, IList
  {
    private readonly List<object> moItems = new List<object>();

    public ArrayList()
    {
    }

    public bool Add( Java.Lang.Object poItem )
    {
      moItems.Add( poItem );
      return true;
    }

    public int Count => moItems.Count;

    int IList.Add( object poItem )
    {
      moItems.Add( poItem );
      return moItems.Count - 1;
    }

    public void Clear() => moItems.Clear();
    public bool Contains( object poItem ) => moItems.Contains( poItem );
    public int IndexOf( object poItem ) => moItems.IndexOf( poItem );
    public void Insert( int piIndex, object poItem ) => moItems.Insert( piIndex, poItem );
    public void Remove( object poItem ) => moItems.Remove( poItem );
    public void RemoveAt( int piIndex ) => moItems.RemoveAt( piIndex );
    public object this[int piIndex] { get => moItems[piIndex]; set => moItems[piIndex] = value; }
    bool IList.IsFixedSize => false;
    bool IList.IsReadOnly => false;
    bool ICollection.IsSynchronized => false;
    object ICollection.SyncRoot => moItems;
    void ICollection.CopyTo( Array paTarget, int piIndex ) => ( (ICollection)moItems ).CopyTo( paTarget, piIndex );
    public IEnumerator GetEnumerator() => moItems.GetEnumerator();
  }

  /// <summary>java.util.Locale: the device language is the culture of this process.</summary>
  public sealed class Locale : Java.Lang.Object
  {
    private Locale( CultureInfo poCulture )
    {
      Language = poCulture.TwoLetterISOLanguageName;
    }

    /// <summary>
    /// Each read builds a new Locale from this process's UI culture, while Java's Locale.getDefault
    /// keeps returning one default until setDefault changes it.
    /// </summary>
    public static Locale Default => new Locale( CultureInfo.CurrentUICulture );

    public string Language { get; private set; }
  }

  public sealed class UUID : Java.Lang.Object
  {
    private readonly Guid moValue;

    /// <summary>
    /// FromString uses Guid.Parse, which also accepts forms without hyphens or in braces and throws
    /// FormatException; Java's fromString needs five dash-separated parts and throws
    /// IllegalArgumentException.
    /// </summary>
    public UUID( Guid poValue )
    {
      moValue = poValue;
    }

    public static UUID FromString( string ptValue ) => new UUID( Guid.Parse( ptValue ) );

    public override string ToString() => moValue.ToString( "D" );

    public override bool Equals( object poOther ) => poOther is UUID loOther && loOther.moValue == moValue;

    public override int GetHashCode() => moValue.GetHashCode();
  }

  /// <summary>java.util.Date built from the deprecated fields constructor (year - 1900, month 0-11).</summary>
  public sealed class Date : Java.Lang.Object
  {
    public Date( int piYear, int piMonth, int piDay ) : this( piYear, piMonth, piDay, 0, 0, 0 )
    {
    }

    public Date( int piYear, int piMonth, int piDay, int piHour, int piMinute, int piSecond )
    {
      Value = new DateTime( piYear + 1900, 1, 1 ).AddMonths( piMonth ).AddDays( piDay - 1 ).Add( new TimeSpan( piHour, piMinute, piSecond ) );
    }

    internal DateTime Value { get; private set; }
  }
}
