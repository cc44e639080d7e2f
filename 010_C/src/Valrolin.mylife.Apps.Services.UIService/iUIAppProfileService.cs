using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.UIService
{
    /// <summary>
    /// Profile operations for the UI. GetAppProfiles returns storage ORM rows, while the other list
    /// methods return Entities.cAppProfile.
    /// </summary>
    public interface iUIAppProfileService
    {
        Task<List<cAppProfile>> GetAppProfiles();
        /// <summary>
        /// Returns a list even though it is looked up by a single profile id.
        /// </summary>
        Task<List<Entities.cAppProfile>> GetAppProfileAndPatient(Guid poProfileId);
        Task<List<Entities.cAppProfile>> GetAppProfilesAndPatients();
        /// <summary>
        /// Returns a bool, while the update methods return an int.
        /// </summary>
        Task<bool> DeleteAppProfile(Guid poProfileId);
        Task<Guid> AddNewAppProfile(string ptName, string ptImagePath);
        /// <summary>
        /// The int result comes from the storage layer, not from a success flag.
        /// </summary>
        Task<int> UpdateAppProfile(Guid poId, string ptName, string ptImagePath);
        Task<int> UpdateAvatarImagePath(Guid poId, string ptImagePath);

        /// <summary>
        /// Creates a new AppProfile and a corresponding local Patient.
        /// </summary>
        /// <returns></returns>
        Task<Guid[]> CreateAppProfileAndPatient();

        /// <summary>
        /// Setups the wizard delete unfinished profiles. Because a profile is created for the <see cref="cSelectProfileScreen"/>
        /// at application start, also incomplete profiles are listed.<para/>
        /// Therefore this function must be called when the user cancels the <see cref="cSelectProfileScreen"/>.<para/>
        /// It returns false if no unfinished profiles were found.
        /// </summary>
        /// <returns></returns>
        Task<bool> SetupWizardDeleteUnfinishedProfiles();

        /// <summary>
        /// Marks the patient setup as completed.
        /// </summary>
        /// <param name="poAppProfileId">The application profile identifier.</param>
        /// <param name="poPatientId">The patient identifier.</param>
        /// <returns>True if a profile with the given id was found and set completed.</returns>
        Task<bool> SetSetupWizardCompleted(Guid poAppProfileId, Guid poPatientId);

        /// <summary>
        /// Gets the application profiles and patients for setup wizar purposes contains all names used
        /// </summary>
        /// <param name="pbSetupWitzar">if set to <c>true</c> [pb setup witzar].</param>
        /// <returns></returns>
        Task<List<Entities.cAppProfile>> GetAppProfilesAndPatients(bool pbSetupWitzar);

        /// <summary>
        /// Gets all used avatars.
        /// </summary>
        /// <returns></returns>
        Task<IEnumerable<string>> GetAllUsedAvatars();

        /// <summary>
        /// Determines whether AppProfiles contains a specific profile that has completed the setup.
        /// </summary>
        /// <param name="poProfileId">The profile identifier.</param>
        /// <returns>
        ///   <c>true</c> if the AppProfiles contains the specified AppProfile and HasSetupCompleted is true; otherwise, <c>false</c>.
        /// </returns>
        Task<bool> HasSpecificProfileSetupCompleted(Guid poProfileId);
    }
}
