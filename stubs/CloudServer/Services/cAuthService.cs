// Stand-in mylife cloud: the Auth service (IMylifeAuthService): log in with login and password for a token, log out.
using Valrolin.mylife.Apps.Services.Cloud.DTO;

namespace Valrolin.mylife.CloudServer
{
    public class cAuthService
    {
        private readonly cCloudState moState;

        public cAuthService(cCloudState poState)
        {
            moState = poState;
        }

        public string Login(int appPlatform, string appVersion, string user, string password)
        {
            moState.CheckVersion(appPlatform, appVersion);
            var loAccount = moState.Authenticate(user, password);
            return new cAuthDTO { UserId = loAccount.UserId, AuthToken = moState.NewToken(loAccount) }.JsonSerialize();
        }

        public void Logout(string authToken)
        {
            moState.DropToken(authToken);
        }
    }
}
