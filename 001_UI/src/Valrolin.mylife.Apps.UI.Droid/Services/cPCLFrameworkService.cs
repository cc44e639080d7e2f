using System;
using System.Collections.Generic;
using System.Resources;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using Valrolin.mylife.Apps.Services.Common;
using MvvmCross.Plugins.File;
using Valrolin.mylife.Apps.Services.Logging;

namespace Valrolin.mylife.Apps.UI.Droid.Services
{
	public class cPCLFrameworkService : iPCLFrameworkService
	{
		#region Constants

		private const string ELEMENT_NAME_APP_SETTINGS = "appSettings";
		private const string ELEMENT_NAME_APP_SETTINGS_ADD = "add";
		private const string ELEMENT_ATTR_KEY = "key";
		private const string ELEMENT_ATTR_VALUE = "value";
		private const string FILENAME_APP_CONFIG = "app.config";
		#endregion Constants

		#region Fields

		/// <summary>
		/// Null means the config has not been loaded yet.
		/// </summary>
		private Dictionary<string, string> moSettings = null;

		#endregion Fields

		#region Internal Methods

		public List<String> GetKeys(ResourceManager poRM, bool pbReleaseRM = true)
		{
			// Only invariant-culture keys are listed, and tryParents lets them come from the
			// neutral resources.
			var enumerator = poRM.GetResourceSet(CultureInfo.InvariantCulture, true, true).GetEnumerator();
			List<string> lcList = new List<string>();

			while (enumerator.MoveNext())
			{
				lcList.Add(enumerator.Key.ToString());
			}

			if (pbReleaseRM)
			{
				poRM.ReleaseAllResources();
			}

			return lcList;
		}

		/// <summary>
		/// Returns a List of all keys in a given ResourceManager and releases all resources held by the RM.
		/// </summary>
		/// <param name="poRM">ResourceManager in which the keys should be retrieved.</param>
		/// <returns>List of strings holding the keys from the passed ResourceManager.</returns>
		public List<String> GetKeys(ResourceManager poRM)
		{
			return GetKeys(poRM, true);
		}

		/// <summary>
		/// Returns the value of the given key from the configuration
		/// </summary>
		/// <param name="ptKey">key</param>
		/// <returns>value</returns>
		public string GetSettingValueByKey(string ptKey)
		{
			// first check if settings were already extracted
			// from config file - if not access the file and 
			// collect all settings inside a dictionary
			if (moSettings == null)
			{
				try
				{
					// The dictionary is assigned before the file is read, so if loading throws
					// partway it stays non-null and empty or partial, and later calls never retry
					// the load.
					LoadAppConfigSettings();
				}
				catch (Exception)
				{
					// exception occurred when trying to access the
					// configuration file - no matter the reason
					// there will be no valid value return at all
					return null;
				}
			}

			//search settings for key and return value


			string lcValue;
			// TryGetValue throws ArgumentNullException for a null key; only a missing key yields
			// null.
			if (moSettings.TryGetValue(ptKey, out lcValue))
			{
				return lcValue;
			}

			return null;
		}

		/// <summary>
		/// Collects all settings entries within the App.config into
		/// a local Dictionary.
		/// </summary>
		private void LoadAppConfigSettings()
		{
			// Create new Dictionary to save all settings defined 
			// inside "appSettings" element.
			moSettings = new Dictionary<string, string>();
			// Get the current type and use it to retrieve access to the
			// well known file name without any project specific subdirectory.
			Type lcAssembly = this.GetType();
			// Derive file name without directory and "Services" directory where we just use 
			// the name mylife Apps UI Core
			var lcConfigFileName = lcAssembly.Namespace.Replace(".Services", string.Empty) + ".app.config";

			// The resource name comes from the namespace: "Valrolin.mylife.Apps.UI.Droid.Services"
			// becomes "Valrolin.mylife.Apps.UI.Droid.app.config".
			using (Stream lcConfigStream = lcAssembly.Assembly.GetManifestResourceStream(lcConfigFileName))
			{
				// Use XML reader to analyze structure of config file.
				using (XmlReader lcReader = XmlReader.Create(lcConfigStream))
				{
					// Read files until top level element "appSettings" is found.
					lcReader.ReadToFollowing(ELEMENT_NAME_APP_SETTINGS);
					// Position cursor on this element.
					lcReader.MoveToContent();
					// Now iterate through all "add" elements within Appsettings.
					while (lcReader.Read())
					{
						// Stopping at the closing appSettings tag ignores any "add" elements later
						// in the file.
						if (lcReader.NodeType == XmlNodeType.EndElement && lcReader.Name.Equals(ELEMENT_NAME_APP_SETTINGS))
						{
							break;
						}
						else if (lcReader.NodeType == XmlNodeType.Element
								&& lcReader.Name.Equals(ELEMENT_NAME_APP_SETTINGS_ADD)
								&& lcReader.AttributeCount == 2)
						{
							// Only "add" elements with exactly two attributes are read. A
							// duplicate key makes Add throw, which the caller turns into a null
							// result.
							var lcKey = lcReader.GetAttribute(ELEMENT_ATTR_KEY);
							var lcValue = lcReader.GetAttribute(ELEMENT_ATTR_VALUE);
							// add has an record set with two attributes
							// extract key and value
							moSettings.Add(lcKey, lcValue);
						}
					}
				}
			}
		}
		#endregion Internal Methods
	}
}
