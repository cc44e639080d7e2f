// Stand-in for MvvmCross (Android part): the fragment attribute, the fragment cache of a caching activity and the fragment view.
using System;
using System.Collections.Generic;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.ViewModels;

namespace MvvmCross.Core.Views
{
  /// <summary>A view that shows a view model.</summary>
  public interface IMvxView : IMvxBindingContextOwner
  {
    IMvxViewModel ViewModel { get; set; }
    object DataContext { get; set; }
  }
}

namespace MvvmCross.Droid.Shared.Attributes
{
  /// <summary>Shows the fragment in the container of the activity that shows the parent view model.</summary>
  [AttributeUsage( AttributeTargets.Class, AllowMultiple = true )]
  public class MvxFragmentAttribute : Attribute
  {
    public MvxFragmentAttribute( Type parentActivityViewModelType, int fragmentContentId, bool addToBackStack = false )
    {
      ParentActivityViewModelType = parentActivityViewModelType;
      FragmentContentId = fragmentContentId;
      AddToBackStack = addToBackStack;
    }

    public Type ParentActivityViewModelType { get; private set; }
    public int FragmentContentId { get; private set; }
    public bool AddToBackStack { get; private set; }
    public Type ViewModelType { get; set; }
  }
}

namespace MvvmCross.Droid.Shared.Fragments
{
  public interface IMvxFragmentView : MvvmCross.Core.Views.IMvxView
  {
    string UniqueImmutableCacheTag { get; }
  }
}

namespace MvvmCross.Droid.Shared.Caching
{
  using MvvmCross.Droid.Shared.Fragments;

  public interface IMvxCachedFragmentInfo
  {
    string Tag { get; }
    Type FragmentType { get; }
    Type ViewModelType { get; }
    IMvxFragmentView CachedFragment { get; set; }
    int ContentId { get; set; }
    bool AddToBackStack { get; set; }
  }

  public class MvxCachedFragmentInfo : IMvxCachedFragmentInfo
  {
    public MvxCachedFragmentInfo( string tag, Type fragmentType, Type viewModelType, bool addToBackStack )
    {
      Tag = tag;
      FragmentType = fragmentType;
      ViewModelType = viewModelType;
      AddToBackStack = addToBackStack;
    }

    public string Tag { get; private set; }
    public Type FragmentType { get; private set; }
    public Type ViewModelType { get; private set; }
    public IMvxFragmentView CachedFragment { get; set; }
    public int ContentId { get; set; }
    public bool AddToBackStack { get; set; }
  }

  public interface IFragmentCacheConfiguration
  {
    bool TryGetValue( string tag, out IMvxCachedFragmentInfo cachedFragmentInfo );
    bool EnableOnFragmentPoppedCallback { get; }
  }

  /// <summary>The fragments an activity hosts, by tag (filled from their [MvxFragment] attributes).</summary>
  public class FragmentCacheConfiguration : IFragmentCacheConfiguration
  {
    readonly Dictionary<string, IMvxCachedFragmentInfo> moInfos = new Dictionary<string, IMvxCachedFragmentInfo>();

    public bool EnableOnFragmentPoppedCallback { get; set; } = true;

    public void RegisterFragmentToCache( IMvxCachedFragmentInfo poInfo )
    {
      moInfos[poInfo.Tag] = poInfo;
    }

    public bool TryGetValue( string tag, out IMvxCachedFragmentInfo cachedFragmentInfo )
    {
      cachedFragmentInfo = null;
      return ( tag != null && moInfos.TryGetValue( tag, out cachedFragmentInfo ) );
    }

    public IEnumerable<IMvxCachedFragmentInfo> Infos => moInfos.Values;
  }
}
