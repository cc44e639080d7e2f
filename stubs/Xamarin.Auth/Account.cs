// Stand-in for Xamarin.Auth, written from the app's callers: an account of a service, its user name and its properties.
using System.Collections.Generic;

namespace Xamarin.Auth
{
    public class Account
    {
        public string Username { get; set; }

        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
    }
}
