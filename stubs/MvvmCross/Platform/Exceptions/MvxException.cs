// Stand-in for MvvmCross, written from the app's callers: the exception MvvmCross throws.
using System;

namespace MvvmCross.Platform.Exceptions
{
  public class MvxException : Exception
  {
    public MvxException( string ptMessage ) : base( ptMessage ) { }

    public MvxException( string ptFormat, params object[] paArgs ) : base( string.Format( ptFormat, paArgs ) ) { }

    public MvxException( Exception poInner, string ptFormat, params object[] paArgs ) : base( string.Format( ptFormat, paArgs ), poInner ) { }
  }
}
