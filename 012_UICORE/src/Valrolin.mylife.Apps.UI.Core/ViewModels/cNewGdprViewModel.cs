/*
 * Screen showing the GDPR text, reached with navigation parameters that Init stores for later.
 * Continue always moves on to cAGBAndTermsViewModel, and forwards the login and profile details
 * only when Init flagged a login during setup. Close either pops this screen or resets the stack
 * to cLastValueViewModel, depending on the go-back flag.
 */
using MvvmCross.Core.ViewModels;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cNewGdprViewModel:cViewModelBase
    {
        /// <summary>
        /// Stays true until the first InitializeAsync, so a later call on the same instance can be
        /// detected.
        /// </summary>
        private bool moIsFirstNavigation = true;
        private bool moIsFromLogin;
        private bool mbGoBackOnCancel;

        private bool mbIsLoginDuringSetupWithoutNewPricay;
        private string mtProfileID = "";
        private string mtPAtientID = "";
        private string mtLogin = "";
        private string mtPassword;
        private bool mbStorePassword;
        private bool mbWasInSetupMode;

        public cNewGdprViewModel()
        {
            ContinueCommand = new MvxCommand(DoContinueCommand);
            CloseCommand = new MvxCommand(Close);
        }

        public void Init(bool pIsFirstLaunch, bool pIsFromLogin, bool pbGoBackOnCancel, bool pbIsLoginDuringSetup = false, string ptProfileID = "", string ptPatientID = "", string ptLogin = "", string ptPassword = "",bool pbStorePassword = false, bool pbWasInSetupMode = false )
        {
            IsLaunchAtStart = pIsFirstLaunch;
            moIsFromLogin = pIsFromLogin;
            mbGoBackOnCancel = pbGoBackOnCancel;

            mbIsLoginDuringSetupWithoutNewPricay = pbIsLoginDuringSetup;
            mtProfileID = ptProfileID;
            mtPAtientID = ptPatientID;
            mtLogin = ptLogin;
            mtPassword = ptPassword;
            mbStorePassword = pbStorePassword;
            mbWasInSetupMode = pbWasInSetupMode;
            // IsLaunchAtStart is an auto-property without change notification, so bindings are
            // told here after Init sets it.
            RaisePropertyChanged(nameof(IsLaunchAtStart));
        }

        public override Task InitializeAsync()
        {
            // When opened from login, any InitializeAsync after the first closes the screen
            // instead of showing it again.
            if (moIsFromLogin && !moIsFirstNavigation)
            {
                Close(this);
            }

            moIsFirstNavigation = false;

            return base.InitializeAsync();
        }

        public bool IsLaunchAtStart
        {
            get;
            set;
        }

        public string Text => MylifeTranslation.UI_GdprText;

        public MvxCommand ContinueCommand
        {
            get; private set;
        }

        public MvxCommand CloseCommand {
            get;
            private set;
        }

        private void DoContinueCommand()
        {
            if (!mbIsLoginDuringSetupWithoutNewPricay)
            {
                ShowViewModel<cAGBAndTermsViewModel>(new { pIsFromLogin = moIsFromLogin });
            }
            else
            {
                // Only this branch forwards the ids, login, password and storage flags; the other
                // branch passes just the login flag.
                ShowViewModel<cAGBAndTermsViewModel>(new { pIsFromLogin = moIsFromLogin, pbIsLoginDuringSetupWithoutPrivacy = mbIsLoginDuringSetupWithoutNewPricay, ptProfileId = mtProfileID, ptPatientId = mtPAtientID, ptLogin = mtLogin, ptPassword = mtPassword, pbStorePassword = mbStorePassword, pbWasInSetupMode = mbWasInSetupMode});
            }

        }

        /// <summary>
        /// Bound through CloseCommand. With the go-back flag set it pops this screen; otherwise
        /// cLastValueViewModel becomes the new root. For example, Init(true, false, false) makes
        /// cancel land there.
        /// </summary>
        public void Close()
        {
            if (mbGoBackOnCancel)
            {
                Close(this);
            }
            else
            {
                ShowViewModelAsRoot<cLastValueViewModel>();
            }

        }
    }
}
