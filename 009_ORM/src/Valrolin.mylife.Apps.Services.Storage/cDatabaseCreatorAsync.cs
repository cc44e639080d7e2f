using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using SQLite;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Storage.SQL;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.Storage.Services;

namespace Valrolin.mylife.Apps.Services.Storage
{
  #region L2 ------------------------------------- cDatabaseCreatorAsync ---

  public class cDatabaseCreatorAsync
    : iDatabaseCreatorService
  {

    #region L3 ------------------------------------------------ memebers ---

    /// <summary>
    /// Resource keys follow PREFIX_order_name for create and insert scripts, and
    /// UPDATE_version_order_name for update scripts.
    /// </summary>
    private const string INSERT_PEFIX = "INSERT";
    private const string CREATE_PEFIX = "CREATE";
    private const string UPDATE_PREFIX = "UPDATE";

    /// <summary>
    /// Create and update runs are wrapped in calls to this service.
    /// </summary>
    private iTransactionService moTransactionService = null;

    #endregion L3 --------------------------------------------- memebers ---

    #region L3 -------------------------------------------- construcotr ---

    public cDatabaseCreatorAsync(iTransactionService poTransactionService)
    {
      moTransactionService = poTransactionService;
    }

    #endregion L3 ----------------------------------------- construcotr ---

    #region L3 ---------------------------------------- private methods ---

    public async Task<Boolean> CreateTableIfNotExistingAsync<T>(SQLiteAsyncConnection poConn)
      where T : new()
    {
      return await cRepository<T>.CreateTableIfNotExisting(poConn);
    }

    public async Task<Boolean> TableExists<T>(SQLiteAsyncConnection poConn)
      where T : new()
    {
      return await cRepository<T>.TableExists(poConn);
    }

    private async Task<Int32> ExecuteSQLsAsync(SQLiteAsyncConnection poConn
      , String ptPrefix
      , System.Resources.ResourceManager poRM
      , Func<System.Resources.ResourceManager, IEnumerable<String>> poGetKeysFunc)
    {
      // "CREATE_2_Patient" gets order 2. Orders are compared as numbers, so 10 runs after 9, and
      // equal numbers keep the source order. A key with an empty order such as "CREATE__x"
      // matches, but int.Parse then throws when the loop starts.
      String ltPattern = "^" + ptPrefix + "_(?<order>\\d*)_.*$";
      Regex loRegex = new Regex(ltPattern);

      IEnumerable<String> loKeys = poGetKeysFunc(poRM)
            .Select(ltKey => new { ltKey, loMatch = loRegex.Match(ltKey) })
            .Where(a => a.loMatch.Success)
            .OrderBy(a => int.Parse(a.loMatch.Groups["order"].Value))
            .Select(a => a.ltKey);

      Int32 liRetVal = 0;
      foreach (String ltKey in loKeys)
      {
        try
        {
          // Statements run one by one in order, and their row counts are summed. A failure stops
          // the loop with the key in the message. Statements already run are not undone here.
          liRetVal += await poConn.ExecuteAsync(poRM.GetString(ltKey));
        }
        catch (Exception ex)
        {
          throw new InvalidOperationException("could not execute sql statement with key " + ltKey, ex);
        }
      }
      return liRetVal;
    }

    private async Task<Int32> ExecuteUpdateSQLsAsync(SQLiteAsyncConnection poConn
      , String ptPrefix
      , Int32 piCurrentDBPatchLevel
      , Int32 piAppVersionCode
      , System.Resources.ResourceManager poRM
      , Func<System.Resources.ResourceManager, IEnumerable<String>> poGetKeysFunc)
    {
      // "UPDATE_10504_1_AddColumn" gets version 10504 and order 1. Only versions strictly above
      // the current patch level are kept. They are sorted by version, then by order.
      String ltPattern = "^" + ptPrefix + "_(?<version>\\d*)_(?<order>\\d*)_.*$";
      Regex loRegex = new Regex(ltPattern);

      var loKeys = poGetKeysFunc(poRM)
            .Select(ltKey => new { ltKey, loMatch = loRegex.Match(ltKey) })
            .Where(a => a.loMatch.Success)
            .Select(a => new { a, liVersion = int.Parse(a.loMatch.Groups["version"].Value) })
            .Where(a => a.liVersion > piCurrentDBPatchLevel)
            .Select(a => new { a, liOrderNo = int.Parse(a.a.loMatch.Groups["order"].Value) })
            .OrderBy(a => a.a.liVersion)
            .ThenBy(a => a.liOrderNo)
            .Select(a => new { Key = a.a.a.ltKey, Version = a.a.liVersion, OrderNo = a.liOrderNo, SQL = poRM.GetString(a.a.a.ltKey) });

      Int32 liRetVal = 0;
      foreach (var loEntry in loKeys)
      {
        // Because keys are sorted by ascending version, the first key above piAppVersionCode
        // aborts the run. Lower-version keys before it have already been executed.
        if (loEntry.Version > piAppVersionCode)
        {
          throw new InvalidOperationException("db update error: Key " + loEntry.Key + " contains an invalid version code " + loEntry.Version + ". Maximum allowed: " + piAppVersionCode);
        }

        try
        {
          liRetVal += await poConn.ExecuteAsync(loEntry.SQL);
        }
        catch (Exception ex)
        {
          throw new InvalidOperationException("could not execute sql statement with key " + loEntry.Key + ": " + loEntry.SQL, ex);
        }
      }
      return liRetVal;
    }

    /// <summary>
    ///   returns the patch-level set in the global application settings
    ///   returns null if 
    ///   1) there are no global application settings available 
    ///   or 
    ///   2) there are global application settings available, but they have neither a patch level set
    ///      nor the database marked as initialized
    ///   if no patch level is set but the database is marked as initialized, 
    ///   we consider the patch level to be included in the "CreateAppSettings" SQL-script, 
    ///   so this function will return "0"
    /// </summary>
    private async Task<Int32?> GetPatchLevelAsync(iStorageService poStorageService)
    {
      String ltPatchLevelKey = cSettingKeys.DBKey(cSettingKeys.GlobalSettings.Integer.DatabasePatchLevel);

      cSettingsGlobalRepository loGSR = new cSettingsGlobalRepository(poStorageService);

      // Without the settings table, the result is null and the caller creates the databases from
      // scratch.
      if (await loGSR.TableExists())
      {
        cRepository<cSettingsGlobal, string>.cTryResult<cSettingsGlobal> loTryResult = await loGSR.TryGetByIDUnique(ltPatchLevelKey);
        if (loTryResult.Success)
        {
          Int32 liPatchLevel;
          // A stored but non-integer patch level falls through to the initialized-flag check.
          if (Int32.TryParse(loTryResult.Result.Value, out liPatchLevel))
          {
            return liPatchLevel;
          }
        }

        // check the bool that tells us the database is initialized
        loTryResult = await loGSR.TryGetByIDUnique(cSettingKeys.DBKey(cSettingKeys.GlobalSettings.Bool.DatabaseInitialized));
        if (loTryResult.Success)
        {
          Boolean lbValue;
          // Only a value that Boolean.TryParse reads as true counts, such as "True".
          if (Boolean.TryParse(loTryResult.Result.Value, out lbValue) && lbValue)
          {
            // database is initialized -> return "0"
            return 0;
          }
        }
      }
      return null;
    }

    private async Task SetPatchLevelAsync(iStorageService poStorageService, Int32 piPatchLevel)
    {
      String ltPatchLevelKey = cSettingKeys.DBKey(cSettingKeys.GlobalSettings.Integer.DatabasePatchLevel);

      cSettingsGlobalRepository loGSR = new cSettingsGlobalRepository(poStorageService);
      // InsertOrUpdate replaces an existing patch-level row.
      await loGSR.InsertOrUpdate(new cSettingsGlobal() { Key = ltPatchLevelKey, Value = piPatchLevel.ToString() });
    }

    #endregion L3 ------------------------------------- private methods ---
    #region L3 -------------------------------------------- public api ---

    /// <summary>
    ///   returns the patch-level of the databases, the current one if they are not created yet
    ///   (nothing to back up or migrate)
    /// </summary>
    public async Task<Int32> GetCurrentDBVersion(iStorageService poStorageService)
    {
      // A database that has not been created yet reports Constants.DATABASE_VERSION.
      return await GetPatchLevelAsync(poStorageService) ?? Constants.DATABASE_VERSION;
    }

    public async Task<Int32> CreateDatabasesAsync(iStorageService poStorageService
      , Func<System.Resources.ResourceManager, IEnumerable<String>> poGetKeysFunc)
    {
      Int32 liRetval = 0;

      #region L4 -------------------------- health database ---

      {
        // Health scripts run before settings scripts. In each database, CREATE scripts run before
        // INSERT scripts, so default rows go into existing tables.
        SQLiteAsyncConnection loConn = await poStorageService.GetAsyncConnectionHealthAsync();
        liRetval += await ExecuteSQLsAsync(loConn, CREATE_PEFIX, CreateHealthData.ResourceManager, poGetKeysFunc);
        liRetval += await ExecuteSQLsAsync(loConn, INSERT_PEFIX, InsertDefaultDataHealthData.ResourceManager, poGetKeysFunc);
      }

      #endregion L4 --------------------------- health database ---

      #region L4 -------------------------- config database ---

      {
        SQLiteAsyncConnection loConn = await poStorageService.GetAsyncConnectionSettingsAsync();
        liRetval += await ExecuteSQLsAsync(loConn, CREATE_PEFIX, CreateAppSettings.ResourceManager, poGetKeysFunc);
        liRetval += await ExecuteSQLsAsync(loConn, INSERT_PEFIX, InsertDefaultDataAppSettings.ResourceManager, poGetKeysFunc);

        // Stored under the DB_VERSION key, not the DatabasePatchLevel key that GetPatchLevelAsync
        // reads. PrepareDatabaseAsync writes that key separately afterwards.
        Int32 liPatchLevel = 4;

        // set initial db version
        cSettingsGlobalRepository loGSR = new cSettingsGlobalRepository(poStorageService);
        String ltDBPath = cSettingKeys.DBKey(cSettingKeys.GlobalSettings.Integer.DB_VERSION);
        // An existing DB_VERSION value is kept and not counted in the result.
        if (!(await loGSR.TryGetByIDUnique(ltDBPath)).Success)
        {
          liRetval += await loGSR.Insert(new cSettingsGlobal()
          {
            Key = ltDBPath,
            Value = liPatchLevel.ToString()
          });
        }
      }

      #endregion L4 ----------------------- config database ---

      return liRetval;
    }

    public async Task<Int32> UpdateDatabasesAsync(iStorageService poStorageService
      , Func<System.Resources.ResourceManager, IEnumerable<String>> poGetKeysFunc
      , Int32 piCurrentDBPatchLevel
      , Int32 piAppVersionCode)
    {
      Int32 liRetval = 0;

      #region L4 ------- initialize new entrys in settings-database ---

      {
        String ltDBInitializedKey = cSettingKeys.DBKey(cSettingKeys.GlobalSettings.Bool.DatabaseInitialized);
        cSettingsGlobalRepository loGSR = new cSettingsGlobalRepository(poStorageService);
        // Written before any update script runs. After this, GetPatchLevelAsync can only return a
        // value through the stored patch level, unless an update script sets the flag again.
        await loGSR.InsertOrUpdate(new cSettingsGlobal()
        {
          Key = ltDBInitializedKey,
          Value = false.ToString()
        });
      }

      #endregion L4 ---- initialize new entrys in settings-database ---

      #region L4 -------------------------- health database ---

      {
        SQLiteAsyncConnection loConn = await poStorageService.GetAsyncConnectionHealthAsync();
        liRetval += await ExecuteUpdateSQLsAsync(loConn, UPDATE_PREFIX, piCurrentDBPatchLevel, piAppVersionCode, UpdateHealthData.ResourceManager, poGetKeysFunc);
      }

      #endregion L4 --------------------------- health database ---

      #region L4 -------------------------- config database ---

      {
        SQLiteAsyncConnection loConn = await poStorageService.GetAsyncConnectionSettingsAsync();
        liRetval += await ExecuteUpdateSQLsAsync(loConn, UPDATE_PREFIX, piCurrentDBPatchLevel, piAppVersionCode, UpdateAppSettings.ResourceManager, poGetKeysFunc);
      }

      #endregion L4 ----------------------- config database ---

      return liRetval;
    }

    public async Task<Int32> PrepareDatabaseAsync(iStorageService poStorageService
      , Int32 piDBPatchLevel
      , Func<System.Resources.ResourceManager, IEnumerable<String>> poGetKeysFunc
      , Func<Task> poPostProcessing = null)
    {
      Int32? liPatchLevel = await GetPatchLevelAsync(poStorageService);
      // The null check comes first, so a missing level never counts as "needs update".
      Boolean lbDatabaseNeedsUpdate = (liPatchLevel != null) && liPatchLevel < piDBPatchLevel;
      Int32 liRetval = 0;

      #region L4 --------------------------- set new database ---

      if (liPatchLevel == null)
      {
        // Creation and post-processing use separate DoTransactionAsync calls, and post-processing
        // runs only after creation has returned.
        liRetval = await moTransactionService.DoTransactionAsync(poStorageService
                            , async () => await CreateDatabasesAsync(poStorageService, poGetKeysFunc));

        if (poPostProcessing != null)
        {
          await moTransactionService.DoTransactionAsync(poStorageService
                                      , async () => await poPostProcessing());
        }
      }

      #endregion L4 ------------------------ set new database ---

      #region L4 --------------------- update old database ---

      else if (lbDatabaseNeedsUpdate == true)
      {
        // piDBPatchLevel is passed as the app version code, so an update key with a version above
        // the target level aborts the update.
        liRetval = await moTransactionService.DoTransactionAsync(poStorageService
                            , async () => await UpdateDatabasesAsync(poStorageService, poGetKeysFunc, liPatchLevel.Value, piDBPatchLevel));

        #region L5 -------------- specific update patch --------------

        const Int32 DATA_PROTECTION_LEVEL = 10503;

        // Compares the level read before the update. Only databases that were exactly at
        // DATA_PROTECTION_LEVEL get the flag.
        if (liPatchLevel == DATA_PROTECTION_LEVEL)
        {
          // after 10503: Additional databases are now available, where sole backuping is required before the database is completely initialized
          String ltDBInitializedKey = cSettingKeys.DBKey(cSettingKeys.GlobalSettings.Bool.DATA_PROTECTION_INITIALIZED);
          cSettingsGlobalRepository loGSR = new cSettingsGlobalRepository(poStorageService);
          // Written after, and outside, the update transaction call above.
          await loGSR.InsertOrUpdate(new cSettingsGlobal()
          {
            Key = ltDBInitializedKey,
            Value = true.ToString()
          });
        }

        #endregion L5 ----------- specific update patch --------------

      }

      #endregion L4 ------------------ update old database ---

      #region L4 ------------------ or do nothing at all ---

      else

      {
        // Returns before SetPatchLevelAsync, so a stored level equal to or higher than the target
        // is left unchanged.
        return 0;
      }

      #endregion L4 --------------- or do nothing at all ---

      #region L4 ach, set patch level go home ---

      // Reached only when creation or update returned without throwing. If either throws, the old
      // level stays stored and the same scripts are selected again on the next call.
      await SetPatchLevelAsync(poStorageService, piDBPatchLevel);

      #endregion L4 ach, set patch level go home ---

      return liRetval;
    }

    #endregion L3 ----------------------------------- public api ---

  }

  #endregion L2 ------------------------------ cDatabaseCreatorAsync ---

}
