// Stand-in for the Android host: the binding attributes and the resource id manager of Xamarin.Android.
using System;

namespace Android.Runtime
{
  [AttributeUsage( AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field )]
  public sealed class RegisterAttribute : Attribute
  {
    public RegisterAttribute( string name )
    {
      Name = name;
    }

    public string Name { get; }
  }

  [AttributeUsage( AttributeTargets.Parameter | AttributeTargets.ReturnValue )]
  public sealed class GeneratedEnumAttribute : Attribute
  {
  }

  public static class ResourceIdManager
  {
    /// <summary>The designers call it so that library ids take the app's values; here they already have them.</summary>
    public static void UpdateIdValues()
    {
    }
  }
}
