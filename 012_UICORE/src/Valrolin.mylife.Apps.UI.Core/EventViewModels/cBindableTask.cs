using System;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Logging;
using MvvmCross.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Core.EventViewModels
{
  /// <summary>
  /// Wrapper around an Task that enables for data binding.
  /// when ever the state of the task changes this view model will raise property changed events
  /// and therefore propagate the change over the bindings.
  /// </summary>
  public class cBindableTask<TResult> : MvxViewModel
  {
    /// <summary>Initializes a new instance of the <see cref="cBindableTask{TResult}"/> class.</summary>
    /// <param name="poTask">The task.</param>
    /// <param name="poDefault">The default value.</param>
    public cBindableTask(Task<TResult> poTask, TResult poDefault)
    {
      Task = poTask;
      Default = poDefault;

      // A task that is already complete is not watched. Its state is final, so bindings read
      // correct values at once and no change events are needed.
      if (!poTask.IsCompleted)
      {
        // The returned task is not awaited, so the constructor returns immediately. The watcher
        // catches and logs the task's own exception.
        WatchTaskAsync(poTask);
      }
    }

    /// <summary>Initializes a new instance of the <see cref="cBindableTask{TResult}"/> class.</summary>
    /// <param name="poTask">The task.</param>
    public cBindableTask(Task<TResult> poTask):
      this(poTask, default(TResult))
    { }

    /// <summary>Raises the properties changed.</summary>
    /// <param name="paProperties">The properties.</param>
    private void RaisePropertiesChanged(params string[] paProperties)
    {
      foreach (var lProperty in paProperties)
      {
        RaisePropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(lProperty));
      }
    }

    /// <summary>Gets the task.</summary>
    /// <value>The task.</value>
    public Task<TResult> Task { get; private set; }

    /// <summary>Gets the default value.</summary>
    /// <value>The default value.</value>
    public TResult Default { get; private set; }

    /// <summary>Gets the task result. Returns the default value, unless the task ran to completion.</summary>
    /// <value>The task result.</value>
    public TResult Result
    {
      get
      {
        // Task.Result is read only after RanToCompletion. This avoids blocking on an unfinished
        // task and the AggregateException that a faulted or canceled task would throw.
        return IsSuccessfullyCompleted ? Task.Result : Default;
      }
    }

    /// <summary>Gets the task status.</summary>
    /// <value>The status.</value>
    public TaskStatus Status
    {
      get { return Task.Status; }
    }

    /// <summary>Indicates whether the task is completed.</summary>
    /// <value>The value is <c>true</c> if the task ran to completion; otherwise <c>false</c>.</value>
    public bool IsCompleted
    {
      get { return Task.IsCompleted; }
    }

    /// <summary>
    /// Gets a value which indicates whether this instance is not completed.
    /// <para>The value is <c>true</c> if the task did not (yet) run to completion; otherwise <c>false</c> when completed.</para>
    /// This may be useful to hide some <see cref="eControlVisibilityBehaviorType"/> as long as the task is not complete.
    /// </summary>
    /// <value>The value is <c>true</c> if the task did not (yet) run to completion; otherwise <c>false</c>.
    ///   <para>The value is <c>true</c> if the task did not (yet) run to completion; otherwise <c>false</c> when completed.</para></value>
    public bool IsNotCompleted
    {
      get
      {
        return !this.IsCompleted;
      }
    }

    /// <summary>Indicates whether the task successfully ran to completion.</summary>
    /// <value>The value is <c>true</c> if the task ran to completion; otherwise <c>false</c>.</value>
    public bool IsSuccessfullyCompleted
    {
      get { return Status == TaskStatus.RanToCompletion; }
    }

    /// <summary>Indicates whether the task was canceled.</summary>
    /// <value>The value is <c>true</c> if the task has been canceled; otherwise <c>false</c>.</value>
    public bool IsCanceled
    {
      get { return Task.IsCanceled; }
    }

    /// <summary>Indicates whether the task faulted during execution.</summary>
    /// <value>The value is <c>true</c> if the task faulted during execution; otherwise <c>false</c>.</value>
    public bool IsFaulted
    {
      get { return Task.IsFaulted; }
    }

    /// <summary>Gets the exception that caused the task to end prematurely.<para>If the task completed successfully or has not yet thrown any exceptions, it will return <c>null</c>.</para></summary>
    /// <value>The exception.</value>
    public AggregateException Exception
    {
      get { return Task.Exception; }
    }

    /// <summary>Gets the inner exception.</summary>
    /// <value>The inner exception.</value>
    public Exception InnerException
    {
      // Null until the task faults. After a fault this is the first inner exception of the
      // AggregateException.
      get { return Exception?.InnerException; }
    }

    /// <summary>Gets the exception error message.</summary>
    /// <value>The error message.</value>
    public string ErrorMessage
    {
      get { return InnerException?.Message; }
    }

    /// <summary>Watches the task.</summary>
    /// <param name="poTask">The task to watch.</param>
    private async Task WatchTaskAsync(Task poTask)
    {
      try
      {
        // Awaiting rethrows a fault or cancellation. The catch logs it, so the change events below
        // are raised for every outcome.
        await poTask;
      }
      catch (Exception lException)
      {
        await cLogger.LogException(this, lException);
      }
      // These three properties change on every outcome, so they are raised before the outcome is
      // checked.
      RaisePropertiesChanged(nameof(Status), nameof(IsCompleted), nameof(IsNotCompleted));
      // Only the properties for the final state are refreshed. Result stays Default on cancel or
      // fault, so it is raised only on success.
      if (poTask.IsCanceled)
      {
        RaisePropertyChanged(nameof(IsCanceled));
      }
      else if (poTask.IsFaulted)
      {
        RaisePropertiesChanged(nameof(IsFaulted), nameof(Exception), nameof(InnerException), nameof(ErrorMessage));
      }
      else
      {
        RaisePropertiesChanged(nameof(IsSuccessfullyCompleted), nameof(Result), nameof(IsNotCompleted));
      }
    }
  }
}
