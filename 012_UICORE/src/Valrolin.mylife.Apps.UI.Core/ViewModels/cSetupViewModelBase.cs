/*
 * Shared base for setup screens, working either on a profile and patient handed over by navigation
 * or on the app's last selected ones. Init parses the navigation parameter into the two setup IDs
 * and the extra text. ProfileId and PatientId return the setup IDs when both are set, and
 * otherwise fall back to Settings.
 */
using System;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.UI.Core.Models;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cSetupViewModelBase : cViewModelBase
    {
        #region Fields
        protected Guid moSetupAppProfileId = Guid.Empty;
        protected Guid moSetupPatientId = Guid.Empty;
        protected string mtOtherInformation = null;

        public bool IsSetupMode
        {
            get
            {
                // Example: a parsed profile ID with an empty patient ID still yields false, so
                // both ID getters fall back to Settings.
                if (moSetupPatientId == Guid.Empty || moSetupAppProfileId == Guid.Empty)
                {
                    return false;
                }

                return true;
            }
        }

        public Task<Guid> ProfileId
        {
            get
            {
                if (IsSetupMode)
                {
                    return Task.FromResult(moSetupAppProfileId); 
                }
                else
                {
                    if(Settings == null)
                    {
                        // When Settings is null, the value is read in a continuation that runs
                        // only after EnsureInitialized's task finishes.
                        return EnsureInitialized().ContinueWith(loTask => Settings.LastSelectedAppProfile);
                    }
                    return Task.FromResult(Settings.LastSelectedAppProfile);

                }
            }
        }

        public Task<Guid> PatientId
        {
            get
            {
                if (IsSetupMode)
                {
                    return Task.FromResult(moSetupPatientId);
                }
                else
                {
                    if (Settings == null)
                    {
                        return EnsureInitialized().ContinueWith(loTask => Settings.LastSelectedPatient);
                    }
                    return Task.FromResult(Settings.LastSelectedPatient);

                }

            }
        }
        protected cSetupNavigationParameter Parameter
        {
            get;
            set;
        }

        #endregion Fields


        #region Initialization

        #endregion

        #region Methods
        public void Init(cSetupNavigationParameter poParameter)
        {
            Parameter = poParameter;

            // Setup mode needs both IDs. Guid.Parse throws FormatException if either string is not
            // a valid GUID.
            if (poParameter != null && !string.IsNullOrWhiteSpace(poParameter.ProfileId) && !string.IsNullOrWhiteSpace(poParameter.PatientId))
            {
                moSetupAppProfileId = Guid.Parse(poParameter.ProfileId);
                moSetupPatientId = Guid.Parse(poParameter.PatientId);
                mtOtherInformation = poParameter.OtherInformation;
            }
            else if (poParameter != null && !string.IsNullOrWhiteSpace(poParameter.OtherInformation)) 
            {
                mtOtherInformation = poParameter.OtherInformation;
                moSetupAppProfileId = Guid.Empty;
                moSetupPatientId = Guid.Empty;
            }
            else
            {
                moSetupAppProfileId = Guid.Empty;
                moSetupPatientId = Guid.Empty;
                mtOtherInformation = poParameter != null ? poParameter.OtherInformation : null;
            }

            // Clearing the profile ID alone is enough to make IsSetupMode false for a direct login
            // that did not come from setup mode.
            if (poParameter != null && poParameter.LoginDirectly && !poParameter.WasInSetupMode)
            {
                moSetupAppProfileId = Guid.Empty;
                moSetupAppProfileId = Guid.Empty;
            }

            // Raised after every ID change so that bindings read the final IsSetupMode value.
            RaisePropertyChanged(() => IsSetupMode);
        }
        #endregion
    }
}
