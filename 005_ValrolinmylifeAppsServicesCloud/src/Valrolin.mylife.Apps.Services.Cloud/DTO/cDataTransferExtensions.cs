/*
 * Adds extension methods that turn data transfer objects, single or in a sequence, into JSON text,
 * and turn JSON text back into any requested type. All of them go through JsonConvert with default
 * settings.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO
{
  public static class cDataTransferExtensions
  {
    public static string JsonSerialize(this cDataTransferObjectBase poSelf)
    {
      return JsonConvert.SerializeObject(poSelf);
    }

    public static T JsonDeserialize<T>(this string ptSelf)
    {
      return JsonConvert.DeserializeObject<T>(ptSelf);
    }

    public static string JsonSerialize(this IEnumerable<cDataTransferObjectBase> poSelf)
    {
      return JsonConvert.SerializeObject(poSelf);
    }
  }
}
