// Stand-in for the Android host: the root of every Java-backed type.
using System;

namespace Java.Lang
{
  public partial class Object : IDisposable
  {
    public Object()
    {
    }

    public virtual void Dispose()
    {
    }
  }
}
