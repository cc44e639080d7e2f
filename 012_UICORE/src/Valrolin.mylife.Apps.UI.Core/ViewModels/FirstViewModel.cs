namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    /// <summary>
    /// Class FirstViewModel.
    /// </summary>
    /// <seealso cref="Valrolin.mylife.Apps.UI.Core.ViewModels.cViewModelBase" />
    public class FirstViewModel
        : cViewModelBase
    {
        private string _hello = "Hello MvvmCross";
        /// <summary>
        /// Gets or sets the hello.
        /// </summary>
        /// <value>The hello.</value>
        public string Hello
        {
            get { return _hello; }
            // Goes through SetProperty so bound views are told of the change; writing _hello
            // directly would change the value silently.
            set { SetProperty(ref _hello, value); }
        }
    }
}
