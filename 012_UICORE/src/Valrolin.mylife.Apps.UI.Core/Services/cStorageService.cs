/*
 * Opens the health and settings SQLite databases in the app's personal folder and makes sure they
 * are created or migrated before any connection is handed out. The abstract base builds both file
 * paths, opens one async connection per file in its constructor and can delete either file.
 * cStorageService gates both connection getters on a single creation task that the first caller
 * starts and later callers await. That task runs against a private subclass whose getters hand out
 * connections without waiting, so the database creator can open connections without waiting on the
 * task it runs in.
 */
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.Services;
using SQLite;
using System;
using System.Threading.Tasks;
using MvvmCross.Plugins.File;

namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public abstract class aStorageService : iStorageService
    {
        protected readonly string DATABASE_FILE_HEALTH;
        protected readonly string DATABASE_FILE_SETTINGS;
        protected readonly SQLiteAsyncConnection CONNECTION_HEALTH;
        protected readonly SQLiteAsyncConnection CONNECTION_SETTINGS;
        protected iFileService moFileService;
        protected iPathService moPathService;

        public abstract Task<SQLiteAsyncConnection> GetAsyncConnectionHealthAsync();
        public abstract Task<SQLiteAsyncConnection> GetAsyncConnectionSettingsAsync();

        public aStorageService(iPathService poPathService, iFileService poFileService)
        {
            moPathService = poPathService;
            moFileService = poFileService;

            string sAppPersonalFolder = poPathService.GetPersonalFolder();
            DATABASE_FILE_HEALTH = System.IO.Path.Combine(sAppPersonalFolder, "mylifeHealthData.db");
            DATABASE_FILE_SETTINGS = System.IO.Path.Combine(sAppPersonalFolder, "mylifeAppSettings.db");
            // The second argument is sqlite-net's storeDateTimeAsTicks flag, so DateTime values
            // are stored as ticks.
            CONNECTION_HEALTH = new SQLiteAsyncConnection(DATABASE_FILE_HEALTH, true);
            CONNECTION_SETTINGS = new SQLiteAsyncConnection(DATABASE_FILE_SETTINGS, true);
        }

        /// <summary>
        /// deletes database file...
        /// </summary>
        public void DropDatabaseHealth()
        {
            // A missing file is left alone; otherwise sqlite-net's connection pool is reset before
            // the file is deleted.
            if (moFileService.Exists(DATABASE_FILE_HEALTH))
            {
				SQLiteAsyncConnection.ResetPool();
                moFileService.Delete(DATABASE_FILE_HEALTH);
            }
        }

        public void DropDatabaseSettings()
        {
            if (moFileService.Exists(DATABASE_FILE_SETTINGS))
            {
                // Same order as for the health file: reset the pool, then delete.
                SQLiteAsyncConnection.ResetPool();
                moFileService.Delete(DATABASE_FILE_SETTINGS);
            }
        }
    }

    public class cStorageService : aStorageService
    {
        private readonly iDeviceInformationService moDeviceInformationService;
        private readonly iPCLFrameworkService moPCLFrameworkService;
        private readonly IMvxFileStore moFileStore;
        /// <summary>
        /// Static, so one lock is shared by all instances, while each instance keeps its own
        /// moCreateDB task.
        /// </summary>
        private static object soLock = new object();
        private iDatabaseCreatorService moDatabaseCreatorService;
        private Task moCreateDB;

        private class cStorageServiceInitialize : aStorageService
        {
            public cStorageServiceInitialize(iPathService poPathService, iFileService poFileService) : base(poPathService, poFileService)
            {	
            }

            public override Task<SQLiteAsyncConnection> GetAsyncConnectionHealthAsync()
            {
                return Task.FromResult<SQLiteAsyncConnection>(CONNECTION_HEALTH);
            }

            public override Task<SQLiteAsyncConnection> GetAsyncConnectionSettingsAsync()
            {
                return Task.FromResult<SQLiteAsyncConnection>(CONNECTION_SETTINGS);
            }
        }

        public cStorageService(iPCLFrameworkService poPCLFrameworkService, 
            IMvxFileStore poFileStore, iDeviceInformationService poDeviceInformationService,
            iDatabaseCreatorService poDatabaseCreatorService, iPathService poPathService, iFileService poFileService) : base(poPathService, poFileService)
        {
            moDeviceInformationService = poDeviceInformationService;
            moPCLFrameworkService = poPCLFrameworkService;
            moFileStore = poFileStore;
            moDatabaseCreatorService = poDatabaseCreatorService;
        }

        private Task EnsureDBCreated()
        {
            lock (soLock)
            {
                // Only the first call starts CreateDB; the task stays cached even if it faults, so
                // a failed creation is rethrown to every later caller on this instance.
                if (moCreateDB == null)
                    moCreateDB = CreateDB();
            }

            return moCreateDB;
        }

        private async Task CreateDB()
        {
            // This helper opens its own connections to the same two files, and its getters return
            // them at once instead of going through EnsureDBCreated.
            iStorageService voStorage = new cStorageServiceInitialize(moPathService, moFileService);
            int viCurrentDBVersion = await moDatabaseCreatorService.GetCurrentDBVersion(voStorage);
            // A backup is taken only when the stored version is below DATABASE_VERSION, for
            // example stored 3 against 4; an equal or higher version skips it.
            bool vbBackupDone = viCurrentDBVersion < Valrolin.mylife.Apps.Services.Storage.Constants.DATABASE_VERSION ? BackupDatabases() : false;
            //Create and/or migrate database
            await moDatabaseCreatorService.PrepareDatabaseAsync(voStorage, Valrolin.mylife.Apps.Services.Storage.Constants.DATABASE_VERSION, moPCLFrameworkService.GetKeys);
        }

        private bool BackupDatabases()
        {
            try
            {
                string vtBackupFolder = moPathService.GetPathForDatabaseBackup();
                moFileStore.EnsureFolderExists(vtBackupFolder);

                // A missing file counts as backed up and existing files are copied with overwrite;
                // because of the &&, a failed health copy skips the settings copy.
                return (!moFileStore.Exists(DATABASE_FILE_HEALTH) || moFileStore.TryCopy(DATABASE_FILE_HEALTH, moFileStore.PathCombine(vtBackupFolder, "mylifeHealthData.db"), true)) &&
                    (!moFileStore.Exists(DATABASE_FILE_SETTINGS) || moFileStore.TryCopy(DATABASE_FILE_SETTINGS, moFileStore.PathCombine(vtBackupFolder, "mylifeAppSettings.db"), true));
            }
            catch (Exception voEx)
            {
                // Any exception during backup is logged and reported as false, and CreateDB goes
                // on to prepare the databases anyway.
                cLogger.LogException(this, voEx);
            }

            return false;
        }

        public async override Task<SQLiteAsyncConnection> GetAsyncConnectionHealthAsync()
        {
            // Every call awaits creation; after the first run this is the cached, already finished
            // task.
            await EnsureDBCreated();
            return CONNECTION_HEALTH;

        }

        public async override Task<SQLiteAsyncConnection> GetAsyncConnectionSettingsAsync()
        {
            await EnsureDBCreated();
            return CONNECTION_SETTINGS;

        }
    }
}
