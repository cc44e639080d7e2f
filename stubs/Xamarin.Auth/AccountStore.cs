// Stand-in for Xamarin.Auth, written from the app's callers: the accounts of each service, kept in a file in the app's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Auth
{
    /// <summary>
    /// Accounts go as JSON into a file under the local application data folder, read and rewritten
    /// whole on each call; Xamarin.Auth keeps them in the platform's secure store (Keychain on iOS,
    /// KeyStore on Android) instead.
    /// </summary>
    public class AccountStore
    {
        static readonly object soLock = new object();

        // service id -> user name -> properties
        readonly string mtFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "mylife", "accounts.json");

        public static AccountStore Create() => new AccountStore();

        public Task<List<Account>> FindAccountsForServiceAsync(string ptServiceId)
        {
            lock (soLock)
            {
                Read().TryGetValue(ptServiceId, out var loAccounts);
                return Task.FromResult((loAccounts ?? new Dictionary<string, Dictionary<string, string>>()).Select(loEntry =>
                {
                    var loAccount = new Account { Username = loEntry.Key };
                    foreach (var loProperty in loEntry.Value) loAccount.Properties[loProperty.Key] = loProperty.Value;
                    return loAccount;
                }).ToList());
            }
        }

        public Task SaveAsync(Account poAccount, string ptServiceId) => Change(ptServiceId, loAccounts => loAccounts[poAccount.Username] = new Dictionary<string, string>(poAccount.Properties));

        public Task DeleteAsync(Account poAccount, string ptServiceId) => Change(ptServiceId, loAccounts => loAccounts.Remove(poAccount.Username));

        Task Change(string ptServiceId, Action<Dictionary<string, Dictionary<string, string>>> poChange)
        {
            lock (soLock)
            {
                var loStore = Read();
                if (!loStore.TryGetValue(ptServiceId, out var loAccounts)) loStore[ptServiceId] = loAccounts = new Dictionary<string, Dictionary<string, string>>();
                poChange(loAccounts);
                Directory.CreateDirectory(Path.GetDirectoryName(mtFile));
                File.WriteAllText(mtFile, JsonSerializer.Serialize(loStore));
            }
            return Task.CompletedTask;
        }

        Dictionary<string, Dictionary<string, Dictionary<string, string>>> Read() =>
            File.Exists(mtFile) ? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, Dictionary<string, string>>>>(File.ReadAllText(mtFile)) : new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
    }
}
