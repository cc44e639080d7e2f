/*
 * Checks the storage service against real SQLite files in a per-test folder. It covers first
 * creation of the health and settings databases, migration from an older patch level, a profile,
 * patient and event round trip, and log filtering by severity. Start builds a new service over the
 * same folder each time, so calling it twice in one test acts as a second app start on the
 * existing files. Repositories are built on whichever service instance a step needs. Setting reads
 * one global setting and turns a missing key into null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading.Tasks;
using MvvmCross.Plugins.File;
using SQLite;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Converters;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.UI.Core.Services;
using Xunit;

namespace Valrolin.mylife.Apps.Tests
{
    public class cStorageTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own platform and
        /// therefore its own empty folder.
        /// </summary>
        readonly cTestPlatform moFolder = new cTestPlatform();

        cStorageService Start() =>
            moFolder.CreateStorage();

        static async Task<string> Setting(iStorageService poStorage, string ptKey)
        {
            var loResult = await new cSettingsGlobalRepository(poStorage).TryGetByIDUnique(ptKey);
            return loResult.Success ? loResult.Result.Value : null;
        }

        [Fact]
        public async Task FirstUseCreatesBothDatabasesWithEveryORMTableAndASecondStartAddsNothing()
        {
            cStorageService loStorage = Start();
            SQLiteAsyncConnection loHealth = await loStorage.GetAsyncConnectionHealthAsync();
            SQLiteAsyncConnection loSettings = await loStorage.GetAsyncConnectionSettingsAsync();
            // Asking for both connections is what creates both files on first use.
            Assert.True(File.Exists(Path.Combine(moFolder.Folder, cCommon.FILE_NAME_HEALTH_DATA)) && File.Exists(Path.Combine(moFolder.Folder, cCommon.FILE_NAME_APP_SETTINGS)));

            // Every table-attributed type in the ORM namespace must exist in exactly one of the
            // two databases, with exactly its mapped columns. A table present in both would double
            // the column list, and a missing table would leave it empty.
            foreach (Type loType in typeof(cSettingsGlobal).Assembly.GetTypes().Where(loT => loT.Namespace == typeof(cSettingsGlobal).Namespace && loT.GetCustomAttribute<TableAttribute>() != null))
            {
                // The mapping is used only for its table name and column list. It comes from the
                // health connection for every type, including types stored in the settings
                // database.
                TableMapping loMapping = await loHealth.GetMappingAsync(loType);
                var laColumns = (await loHealth.GetTableInfoAsync(loMapping.TableName)).Concat(await loSettings.GetTableInfoAsync(loMapping.TableName)).Select(loC => loC.Name);
                Assert.Equal(loMapping.Columns.Select(loC => loC.Name).OrderBy(lt => lt), laColumns.OrderBy(lt => lt));
            }
            // A fresh database already holds its seeded device type and records the current patch
            // level.
            Assert.Equal("GarvoDor", (await new cDeviceTypeRepository(loStorage).GetByID((int)eDeviceType.GarvoDor)).Name);
            Assert.Equal(Constants.DATABASE_VERSION.ToString(), await Setting(loStorage, cSettingKeys.DBKey(cSettingKeys.GlobalSettings.Integer.DatabasePatchLevel)));
            int liSettings = await new cSettingsGlobalRepository(loStorage).CountAsync();

            cStorageService loSecondStart = Start();
            // A second start over existing files must not seed again: the settings count stays the
            // same, there is still one device type, and no backup folder is made.
            Assert.Equal(liSettings, await new cSettingsGlobalRepository(loSecondStart).CountAsync());
            Assert.Equal(1, await new cDeviceTypeRepository(loSecondStart).CountAsync());
            Assert.False(Directory.Exists(moFolder.GetPathForDatabaseBackup()));
        }

        [Fact]
        public async Task AnOlderPatchLevelIsBackedUpAndMigrated()
        {
            cStorageService loStorage = Start();
            SQLiteAsyncConnection loHealth = await loStorage.GetAsyncConnectionHealthAsync();
            // a database of the data protection patch level: without the consent date
            await loHealth.ExecuteAsync("ALTER TABLE \"PATIENT\" DROP COLUMN \"PatientConsentConfirmedDateUTC\"");
            // Storing this lower patch level is what makes the next start run the migration.
            await new cSettingsGlobalRepository(loStorage).InsertOrUpdate(new cSettingsGlobal { Key = cSettingKeys.DBKey(cSettingKeys.GlobalSettings.Integer.DatabasePatchLevel), Value = "10503" });

            cStorageService loUpdated = Start();
            // The next start restores the dropped column, raises the stored patch level to the
            // current version and marks data protection as initialized.
            Assert.Contains((await (await loUpdated.GetAsyncConnectionHealthAsync()).GetTableInfoAsync("PATIENT")), loC => loC.Name == "PatientConsentConfirmedDateUTC");
            Assert.Equal(Constants.DATABASE_VERSION.ToString(), await Setting(loUpdated, cSettingKeys.DBKey(cSettingKeys.GlobalSettings.Integer.DatabasePatchLevel)));
            Assert.Equal(true.ToString(), await Setting(loUpdated, cSettingKeys.DBKey(cSettingKeys.GlobalSettings.Bool.DATA_PROTECTION_INITIALIZED)));
            // Both database files must be found copied into the backup folder after the migration.
            Assert.True(File.Exists(Path.Combine(moFolder.GetPathForDatabaseBackup(), cCommon.FILE_NAME_HEALTH_DATA)));
            Assert.True(File.Exists(Path.Combine(moFolder.GetPathForDatabaseBackup(), cCommon.FILE_NAME_APP_SETTINGS)));
        }

        [Fact]
        public async Task AppProfileWithItsPatientAndAnEventMakeTheRoundTrip()
        {
            cStorageService loStorage = Start();
            Guid loProfileId = await new cAppProfileRepository(loStorage).Insert("Walter", "Assets/Avatars/default.png");
            cPatient loPatient = new cPatient { Id = Guid.NewGuid(), FirstName = "Walter", Gender = eGender.Male, DateOfBirthLocalDate = new DateTime(1967, 7, 25) };
            await new cPatientRepository(loStorage).Insert(loPatient);
            await new cPatientProfileMappingRepository(loStorage).Insert(loProfileId, loPatient.Id, true);
            DateTime ldtEvent = new DateTime(2024, 3, 1, 7, 30, 0, DateTimeKind.Utc);
            await new cEventRepository(loStorage).Insert(new cEvent { EventId = Guid.NewGuid(), PatientId = loPatient.Id, EventTypeId = (int)eDBSupportedEvent.BloodGlucoseManual, EventDateTimeUTC = ldtEvent, Value = "120", Marker = new[] { eMarker.PreMeal, eMarker.Exercise }.SerializeMarkerList() });

            // The patient is looked up through the profile mapping, not by its known id, so the
            // mapping row is checked as well.
            Guid? loPatientId = await new cPatientProfileMappingRepository(loStorage).GetPatientId(loProfileId);
            cPatient loStored = await new cPatientRepository(loStorage).GetByID(loPatientId.Value);
            Assert.Equal(("Walter", eGender.Male, new DateTime(1967, 7, 25)), (loStored.FirstName, loStored.Gender, loStored.DateOfBirthLocalDate.Value));
            Assert.Equal("Walter", (await new cAppProfileRepository(loStorage).GetByID(loProfileId)).Name);
            // A window of one hour on each side must return exactly this event for this patient.
            cEvent loEvent = (await new cEventRepository(loStorage).GetByInterval(ldtEvent.AddHours(-1), ldtEvent.AddHours(1), loPatient.Id)).Single();
            // The UTC kind must survive storage, not only the clock value.
            Assert.Equal(("120", ldtEvent, DateTimeKind.Utc), (loEvent.Value, loEvent.EventDateTimeUTC, loEvent.EventDateTimeUTC.Kind));
            // Markers are stored as one serialized string and must come back in the same order.
            Assert.Equal(new[] { eMarker.PreMeal, eMarker.Exercise }, cMarkerConverter.DeserializeMarkerList(loEvent.Marker));
        }

        [Fact]
        public async Task LogRepositoryKeepsOnlyEntriesUpToTheLogLevel()
        {
            cStorageService loStorage = Start();
            // The log level is stored as a global setting before the logging service is built over
            // the same storage.
            await new cSettingsGlobalRepository(loStorage).InsertOrUpdate(new cSettingsGlobal { Key = cSettingKeys.DBKey(cSettingKeys.GlobalSettings.Integer.LogSeverityLevel), Value = ((int)eLogSeverity.Warning).ToString() });
            cLoggingService loLogging = new cLoggingService(loStorage);
            await loLogging.LogDebug(this, "debug");
            await loLogging.LogInfo(this, "info");
            await loLogging.LogWarning(this, "warning");
            await loLogging.LogException(this, new InvalidOperationException("broken"));

            List<cLog> laLog = await new cLogRepository(loStorage).GetAll();
            // Debug and info entries fall below the warning level and are not stored. The
            // exception is stored as critical, after the warning.
            Assert.Equal(new[] { eLogSeverity.Warning, eLogSeverity.Critical }, laLog.Select(loLog => loLog.Severity));
            Assert.Contains("[System.InvalidOperationException] broken", laLog[1].Message);
            // The timestamp must lie within one minute of UtcNow, which a local time would miss on
            // a machine whose offset is not zero.
            Assert.InRange(laLog[0].DateTime, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
        }
    }
}
