/*
 * Declares task helpers: UnConfigureAsync and the WaitForUnconfigured methods take delegates that
 * produce tasks, and ToGenericAsync pairs a Task with a return value.
 */
using System;
using System.Threading.Tasks;

namespace Valrolin.mylife.Apps.Services.Common.Services
{
	public interface iTaskUtilService
	{
		Task UnConfigureAsync(Func<Task> poTask);

		Task<T> UnConfigureAsync<T>(Func<Task<T>> poTask);

		Task WaitForUnconfiguredAsync(Func<Task> poTask);

		T WaitForUnconfiguredTask<T>(Func<Task<T>> poTask);

		Task<T> ToGenericAsync<T>(Task poTask, T poReturn);
	}
}
