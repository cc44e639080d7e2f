/*
 * Supplies a navigation bundle whose root key holds the string true.
 */
using MvvmCross.Core.ViewModels;
using System.Collections.Generic;

namespace Valrolin.mylife.Apps.UI.Core.Constants
{
	public static class Presentation
	{
        public const string PARAMETER_ROOT_KEY = "root";
		/// <summary>
		/// Each get builds a new dictionary and bundle, so no two reads return the same instance.
		/// </summary>
		public static IMvxBundle SHOW_AS_ROOT_BUNDLE
		{
			get
			{
				var ptRegistrationBundleValues = new Dictionary<string, string>();
				ptRegistrationBundleValues.Add(PARAMETER_ROOT_KEY, "true");

				return new MvxBundle(ptRegistrationBundleValues);
			}
		}
	}
}
