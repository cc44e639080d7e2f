/*
 * Declares two lookups: the keys of a ResourceManager, and a setting value by string key.
 */
using System.Collections.Generic;
using System.Resources;

namespace Valrolin.mylife.Apps.Services.Common
{
	public interface iPCLFrameworkService
	{
		List<string> GetKeys(ResourceManager poRM);
		string GetSettingValueByKey(string ptKey);
	}
}
