/*
 * Contract for building and versioning the SQLite schema. It covers per-type table creation and
 * existence checks on a connection, and creating databases from keys read through a
 * ResourceManager. It also covers reading the current version and a prepare step that takes a
 * target patch level and an optional post-processing callback.
 */
using Valrolin.mylife;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SQLite;
using System.Resources;

namespace Valrolin.mylife.Apps.Services.Storage.Services
{
    public interface iDatabaseCreatorService
    {
        Task<bool> CreateTableIfNotExistingAsync<T>(SQLiteAsyncConnection poConn) where T : new();

        Task<bool> TableExists<T>(SQLiteAsyncConnection poConn) where T : new();

        Task<int> CreateDatabasesAsync(iStorageService poStorageService, Func<ResourceManager, IEnumerable<string>> poGetKeysFunc);

        Task<int> GetCurrentDBVersion(iStorageService poStorageService);

        Task<int> PrepareDatabaseAsync(iStorageService poStorageService, int piDBPatchLevel, Func<ResourceManager, IEnumerable<string>> poGetKeysFunc, Func<Task> poPostProcessing = null);

    }
}
