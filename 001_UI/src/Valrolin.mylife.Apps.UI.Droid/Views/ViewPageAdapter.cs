/*
 * Supplies the tutorial pages to an Android ViewPager from an array of tutorial data models. For
 * each position it inflates one page, fills in the title, text and image, and shows the legend
 * only on the first page. It then adds the page to the container and returns the page view itself
 * as the page key, which IsViewFromObject and DestroyItem rely on. Bitmaps are loaded from assets
 * on first display and cached on the model. Every member catches its own exceptions, logs them
 * through cTutorialView.WriteLogFile and returns a neutral value.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.UI.Droid.Helper;
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    public class ViewPagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        #region Fields
        /// <summary>
        /// Reassigned on every InstantiateItem call; no other member reads it.
        /// </summary>
        private LayoutInflater moLayoutInflater;

        /// <summary>
        /// The caller's array itself, not a copy, so bitmaps cached into its elements are also seen
        /// by the caller.
        /// </summary>
        private cTutorialDataModel[] marrLayout;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewPagerAdapter"/> class.
        /// </summary>
        /// <param name="parrLayout">The parr layout.</param>
        public ViewPagerAdapter(cTutorialDataModel[] parrLayout)
        {
            try
            {
                marrLayout = parrLayout;
            }
            catch (Exception e)
            {
                cTutorialView.WriteLogFile("ViewPagerAdapter", e);

            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Instantiates the item.
        /// </summary>
        /// <param name="poContainer">The container.</param>
        /// <param name="piPosition">The piposition.</param>
        /// <returns></returns>
        public override Java.Lang.Object InstantiateItem(ViewGroup poContainer, int piPosition)
        {
            try
            {
                moLayoutInflater = (LayoutInflater)Application.Context.GetSystemService(Android.Content.Context.LayoutInflaterService);
                // Inflated with attachToRoot set to false; the page is added to the container
                // explicitly further down.
                View loParentView = moLayoutInflater.Inflate(Resource.Layout.tutorial_model, poContainer, false);
                ImageView loImageView = loParentView.FindViewById<ImageView>(Resource.Id.imageView);
                TextView loTextView = loParentView.FindViewById<TextView>(Resource.Id.textView);
                TextView loTitle = loParentView.FindViewById<TextView>(Resource.Id.title);
                LinearLayout leDisplayText = loParentView.FindViewById<LinearLayout>(Resource.Id.legend);
                TextView loLegend = loParentView.FindViewById<TextView>(Resource.Id.textLegend);
                cImageFromFileSystem imageFromAssets = new cImageFromFileSystem();
                loLegend.Text = MylifeTranslation.UI_Tutorial_DisplayedValues;
                // The legend of displayed values appears only on page 0; every other page hides it
                // with Gone, so it takes no space in the layout.
                if (piPosition == 0)
                {
                    leDisplayText.Visibility = ViewStates.Visible;
                }
                else
                {
                    leDisplayText.Visibility = ViewStates.Gone;

                }
                // The bitmap is read from assets only the first time a page is built. Later
                // rebuilds of the same page, after the pager has destroyed it, reuse the cached
                // bitmap.
                if (marrLayout[piPosition].Bitmap == null)
                {
                    marrLayout[piPosition].Bitmap = imageFromAssets.GetBitmapFromAssets(marrLayout[piPosition].ImagePath);
                }
                // A null Text throws here, and the catch then logs the error and returns null.
                loTextView.Text = marrLayout[piPosition].Text.Trim();
                loTitle.Text = marrLayout[piPosition].Title;

                loImageView.SetImageBitmap((Android.Graphics.Bitmap)marrLayout[piPosition].Bitmap);

                poContainer.AddView(loParentView);
                // The returned view is also the page key; IsViewFromObject compares against it by
                // reference.
                return loParentView;
            }
            catch (Exception e)
            {
                cTutorialView.WriteLogFile("InstantiateItem", e);
                // On failure the pager receives null instead of a page object for this position.
                return null;
            }
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public override int Count
        {
            get
            {
                try
                {
                    // An adapter built with a null array reports zero pages instead of throwing.
                    if (marrLayout == null)
                    {
                        return 0;
                    }
                    return marrLayout.Length;
                }
                catch (Exception e)
                {
                    cTutorialView.WriteLogFile("Count", e);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Determines whether [is view from object] [the specified po view].
        /// </summary>
        /// <param name="poView">The po view.</param>
        /// <param name="poObjectValue">The po object value.</param>
        /// <returns></returns>
        public override bool IsViewFromObject(View poView, Java.Lang.Object poObjectValue)
        {
            try
            {
                // True only when the key returned by InstantiateItem is this same view object.
                return poView == poObjectValue;
            }
            catch (Exception e)
            {
                cTutorialView.WriteLogFile("IsViewFromObject", e);
                return false;
            }
        }

        /// <summary>
        /// Destroys the item.
        /// </summary>
        /// <param name="poContainer">The container.</param>
        /// <param name="piPosition">The piposition.</param>
        /// <param name="poObjectValue">The po object value.</param>
        public override void DestroyItem(ViewGroup poContainer, int piPosition, Java.Lang.Object poObjectValue)
        {
            try
            {
                // Because the key is the page view, it can be cast back and removed from the
                // container directly.
                View view = (View)poObjectValue;
                poContainer.RemoveView(view);
            }
            catch (Exception e)
            {
                cTutorialView.WriteLogFile("DestroyItem", e);
            }
        }
        #endregion
    }
}
