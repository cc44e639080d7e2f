/*
 * A base logging service in which every overload funnels into the one abstract Log taking a string
 * source, which subclasses implement. Caller objects are turned into their runtime Type, and the
 * format overloads run string.Format first. Each severity method then hands the Type to
 * Log(severity, Type, message), which passes Type.FullName on and turns any exception from the
 * subclass into a false result. Exception overloads render the whole inner-exception chain as text
 * through GetStackstraceString and log it at Critical, or at Warning. No state is held between
 * calls.
 */
using System;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.Services.Logging
{
  public abstract class aLoggingService : iLoggingService
  {
    /// <summary>
    /// The only member a subclass must supply; any exception it throws, or any faulted task it
    /// returns, is caught by the Type overload below.
    /// </summary>
    public abstract Task Log( eLogSeverity peSeverity, string ptSource, string ptMessage );

    /// <summary>
    /// Funnel point for all the helper methods: it resolves the source name and shields callers
    /// from failures in the subclass's Log.
    /// </summary>
    public async Task<bool> Log( eLogSeverity peSeverity, Type poSource, string ptMessage )
    {
      try
      {
        await Log( peSeverity, poSource.FullName, ptMessage );
        // True only means the subclass task finished without throwing, not that anything was
        // written anywhere.
        return ( true );
      }
      catch ( Exception loEx )
      {
        // Debug.WriteLine is compiled only into DEBUG builds, so in release a failed log is
        // dropped silently apart from the false result. The original severity, source and message
        // are included so the entry is not lost in debug runs.
        System.Diagnostics.Debug.WriteLine( "exception while logging in " + nameof( aLoggingService ) + ": " + loEx.GetType().FullName + ":" + Environment.NewLine + loEx.StackTrace + Environment.NewLine + Environment.NewLine + "original log message: " + Environment.NewLine + "   severity: " + peSeverity + ", source: " + poSource.FullName + Environment.NewLine + "   message: " + ptMessage );
        return ( false );
      }
    }

    public async Task<bool> LogDebug( object poCaller, string ptMessage )
    {
      // GetType gives the runtime type, so an instance of a derived class logs under the derived
      // class name, not the class that declared the calling method.
      return ( await LogDebug( poCaller.GetType(), ptMessage ) );
    }

    public async Task<bool> LogDebug( object poCaller, string ptMessage, params object[] paMsgParams )
    {
      return ( await LogDebug( poCaller.GetType(), ptMessage, paMsgParams ) );
    }

    public async Task<bool> LogDebug( Type poType, string ptMessage, params object[] paMsgParams )
    {
      // string.Format runs before the try block in Log, so a bad format string propagates to the
      // caller instead of giving false; for example "{0} {1}" with one argument throws
      // FormatException.
      return ( await LogDebug( poType, string.Format( ptMessage, paMsgParams ) ) );
    }

    public async Task<bool> LogDebug<T>( string ptMessage, params object[] paMsgParams )
    {
      // Generic form for callers without an instance, such as static methods; the source becomes
      // typeof(T).FullName.
      return ( await LogDebug( typeof( T ), string.Format( ptMessage, paMsgParams ) ) );
    }

    public async Task<bool> LogDebug( Type poType, string ptMessage )
    {
      // Each severity family ends in one Type-based method like this, which only fixes the
      // severity.
      return ( await Log( eLogSeverity.Debug, poType, ptMessage ) );
    }

    public async Task<bool> LogInfo( object poCaller, string ptMessage )
    {
      return ( await LogInfo( poCaller.GetType(), ptMessage ) );
    }

    public async Task<bool> LogInfo( object poCaller, string ptMessage, params object[] paMsgParams )
    {
      return ( await LogInfo( poCaller.GetType(), ptMessage, paMsgParams ) );
    }

    public async Task<bool> LogInfo( Type poType, string ptMessage, params object[] paMsgParams )
    {
      return ( await LogInfo( poType, string.Format( ptMessage, paMsgParams ) ) );
    }

    public async Task<bool> LogInfo<T>( string ptMessage, params object[] paMsgParams )
    {
      return ( await LogInfo( typeof( T ), string.Format( ptMessage, paMsgParams ) ) );
    }

    public async Task<bool> LogInfo( Type poType, string ptMessage )
    {
      return ( await Log( eLogSeverity.Information, poType, ptMessage ) );
    }

    public async Task<bool> LogWarning( object poCaller, string ptMessage )
    {
      return ( await LogWarning( poCaller.GetType(), ptMessage ) );
    }

    public async Task<bool> LogWarning( object poCaller, string ptMessage, params object[] paMsgParams )
    {
      return ( await LogWarning( poCaller.GetType(), ptMessage, paMsgParams ) );
    }

    public async Task<bool> LogWarning( Type poType, string ptMessage, params object[] paMsgParams )
    {
      return ( await LogWarning( poType, string.Format( ptMessage, paMsgParams ) ) );
    }

    public async Task<bool> LogWarning<T>( string ptMessage, params object[] paMsgParams )
    {
      return ( await LogWarning( typeof( T ), string.Format( ptMessage, paMsgParams ) ) );
    }

    public async Task<bool> LogWarning( Type poType, string ptMessage )
    {
      return ( await Log( eLogSeverity.Warning, poType, ptMessage ) );
    }

    public async Task<bool> LogError( object poCaller, string ptMessage )
    {
      return ( await LogError( poCaller.GetType(), ptMessage ) );
    }

    public async Task<bool> LogError( object poCaller, string ptMessage, params object[] paMsgParams )
    {
      return ( await LogError( poCaller.GetType(), ptMessage, paMsgParams ) );
    }

    public async Task<bool> LogError( Type poType, string ptMessage, params object[] paMsgParams )
    {
      return ( await LogError( poType, string.Format( ptMessage, paMsgParams ) ) );
    }

    public async Task<bool> LogError<T>( string ptMessage, params object[] paMsgParams )
    {
      return ( await LogError( typeof( T ), string.Format( ptMessage, paMsgParams ) ) );
    }

    public async Task<bool> LogError( Type poType, string ptMessage )
    {
      return ( await Log( eLogSeverity.Error, poType, ptMessage ) );
    }

    public async Task<bool> LogException( object poCaller, Exception poException )
    {
      return ( await LogException( poCaller.GetType(), poException ) );
    }

    public async Task<bool> LogException<T>( Exception poException, string ptMessagePrefix = "" )
    {
      return ( await LogException( typeof( T ), poException, ptMessagePrefix ) );
    }

    public async Task<bool> LogException( Type poType, Exception poException, string ptMessagePrefix = "" )
    {
      // Exceptions logged without an explicit severity are treated as Critical.
      return ( await LogException( poType, poException, eLogSeverity.Critical, ptMessagePrefix ) );
    }

    /// <summary>
    /// log an exception, but only as a warning
    /// use this method if the logged exception describes a sitation that may be a normal situation
    /// </summary>
    public async Task<bool> LogExceptionAsWarning( object poCaller, Exception poException )
    {
      return ( await LogException( poCaller.GetType(), poException, eLogSeverity.Warning ) );
    }

    private async Task<bool> LogException( Type poType, Exception poException, eLogSeverity peLogSeverity, string ptMessagePrefix = "" )
    {
      // The exception is flattened to text here, so the subclass only ever receives a plain
      // message string.
      string loExceptionMessage = GetStackstraceString( poException );
      return ( await Log( peLogSeverity, poType, loExceptionMessage ) );
    }

    /// <summary>
    /// Walks the InnerException chain from outermost to innermost and returns an empty string for
    /// null input. An outer InvalidOperationException wrapping an IOException gives two blocks,
    /// each a "[type] message" line followed by its stack trace, joined by a blank line and "Inner
    /// Exception: ".
    /// </summary>
    public static string GetStackstraceString( Exception poException )
    {
      Exception loException = poException;
      string loReturn = "";
      string loNewline = Environment.NewLine;
      while ( loException != null )
      {
        loReturn += "[" + loException.GetType().FullName + "] " + loException.Message + loNewline;
        if ( loException is cLoggableException )
        {
          // A cLoggableException contributes its extra LogMessage on its own line, after the
          // standard message.
          loReturn += ( ( cLoggableException ) loException ).LogMessage + loNewline;
        }
        // StackTrace is null for an exception that was never thrown, and concatenating null adds
        // nothing.
        loReturn += loException.StackTrace;
        loException = loException.InnerException;
        if ( loException != null )
        {
          // The separator is added only when another inner exception follows, so the text never
          // ends with an empty header.
          loReturn += loNewline + loNewline + "Inner Exception: ";
        }
      }
      return ( loReturn );
    }
  }
}
