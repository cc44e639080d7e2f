using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Common.Entities;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Exceptions;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.CloudServer;
using Xunit;

namespace Valrolin.mylife.Apps.Tests
{
    /// <summary>The app's cloud service against the stand-in cloud (stubs/CloudServer) on a free loopback port.</summary>
    public class cCloudServerTests : IDisposable
    {
        private const string LOGIN = "anna@example.com";
        private const string PASSWORD = "Secret123";

        private readonly string mtState = Path.Combine(Path.GetTempPath(), "mylife-cloud-" + Guid.NewGuid());
        private cCloudServer moServer;

        public cCloudServerTests()
        {
            moServer = new cCloudServer(0, mtState);
        }

        public void Dispose()
        {
            moServer.Dispose();
            Directory.Delete(mtState, true);
        }

        private cCloudService NewClient()
        {
            return new cCloudService(new cTestPlatform(), new cHost { Url = moServer.Url });
        }

        [Fact]
        public async Task EventsSentByOneClientComeBackToASecondOneAfterARestart()
        {
            var loFirst = NewClient();
            Assert.True(await loFirst.CreateAccount(LOGIN, PASSWORD, "DE", "Anna", "Muster", "de-DE"));
            var loLocalId = Guid.NewGuid();
            var loCreated = await loFirst.CreatePatient(new cPatientDTO { Id = loLocalId, FirstName = "Anna", LastName = "Muster" }, LOGIN, PASSWORD);
            var loEvents = new List<cEventDTO>
            {
                new cEventDTO { EventId = Guid.NewGuid(), PatientId = loLocalId, EventTypeId = 1, Value = "120", EventDateTime = 15000000000000000, LastEditTimeStamp = 15000000000000000 },
                new cEventDTO { EventId = Guid.NewGuid(), PatientId = loLocalId, EventTypeId = 2, Value = "4.5", EventDateTime = 15100000000000000, LastEditTimeStamp = 15100000000000000 },
            };
            var loFirstBack = await loFirst.SyncEvents(loLocalId, loCreated.OnlinePatientId, loEvents, new List<string>(), LOGIN, PASSWORD, CancellationToken.None);
            Assert.Equal(2, loFirstBack.Count);

            moServer.Dispose();
            moServer = new cCloudServer(0, mtState);
            var loSecond = NewClient();
            Guid? loOnlineId = await loSecond.GetOnlinePatientId(LOGIN, PASSWORD);
            Assert.Equal(loCreated.OnlinePatientId, loOnlineId);
            Assert.Equal("Anna", (await loSecond.GetPatient(loOnlineId.Value, LOGIN, PASSWORD)).FirstName);
            var loSession = await loSecond.StartSynchronizationAsync(loOnlineId.Value, null, DateTime.UtcNow, LOGIN, PASSWORD);
            var loMonths = loSession.FilesWithChanges.Where(f => f.StartsWith(loOnlineId + "_")).Select(f => f.Substring(37)).ToList();
            Assert.Equal(new[] { "201707", "201711" }, loMonths.OrderBy(m => m));
            var loBack = await loSecond.SyncEvents(loLocalId, loOnlineId.Value, new List<cEventDTO>(), loMonths, LOGIN, PASSWORD, CancellationToken.None);
            Assert.True(cEventDTO.ObjectsAreEqual(loEvents.OrderBy(e => e.Value), loBack.OrderBy(e => e.Value)));
            Assert.All(loBack, e => Assert.True(e.IsChecksumValid()));
        }

        [Fact]
        public async Task AWrongPasswordAndAnExistingLoginGiveTheProjectsExceptions()
        {
            var loClient = NewClient();
            await loClient.CreateAccount(LOGIN, PASSWORD, "DE", "Anna", "Muster", "de-DE");
            await Assert.ThrowsAsync<cAuthenticationFaultException>(() => loClient.Authenticate(LOGIN, "Wrong1234"));
            await Assert.ThrowsAsync<cUsernameAlreadyExistsException>(() => loClient.CreateAccount(LOGIN.ToUpper(), PASSWORD, "DE", "A", "M", "de-DE"));
            await Assert.ThrowsAsync<cPasswordPolicyException>(() => loClient.CreateAccount("ben@example.com", "short", "DE", "B", "M", "de-DE"));
        }

        [Fact]
        public async Task TheCountrySelectorFindsTheAccountsCountryServedByTheServerItself()
        {
            var loClient = NewClient();
            await loClient.CreateAccount(LOGIN, PASSWORD, "CH", "Anna", "Muster", "de-CH");
            var loLocation = new cUserLocationService(await loClient.GetCountrySelectorUrl());
            Assert.True(await loLocation.UserExistsAsync(LOGIN));
            var loUser = await loLocation.GetUserAsync(LOGIN);
            Assert.Equal("CH", loUser.Country.IsoAlpha);
            Assert.Equal(moServer.Url, loUser.Country.ServiceUrl);
            Assert.Null(await loLocation.GetUserAsync("nobody@example.com"));
        }

        private class cHost : iWebServiceHostAddressProvider
        {
            public string Url;

            public Task<string> GetWebServiceUrl()
            {
                return Task.FromResult(Url);
            }
        }

    }
}
