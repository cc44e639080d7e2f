/*
 * Round-trips DTOs through the zip archives: each archive is built from objects, turned into bytes
 * with ToByteArray, rebuilt from those bytes, and its typed entries are read back and compared.
 * The event test also checks per-event checksums, converting the entry to an older version, and
 * rejection of altered bytes. The theory checks how cloud fault codes become exception types and
 * their Cause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Exceptions;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Archive;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Exception;
using Xunit;

namespace Valrolin.mylife.Apps.Tests
{
    public class cCloudTests
    {
        [Fact]
        public void ProfileArchiveSurvivesEncryptedBytesWithItsCRC()
        {
            var loPatientId = Guid.NewGuid();
            var loPatient = new cPatientDTO
            {
                Id = loPatientId, FirstName = "Anna", LastName = "Muster", Weight = 61.5m,
                Devices = new[] { new cDeviceDTO { DeviceId = Guid.NewGuid(), DeviceTypeId = 3, SerialNumber = "GD-1", PatientId = loPatientId, AddDate = 636000000000000000 } },
                EventTypes = new[] { new cEventTypeDTO { Id = 7, Description = "Bolus", Unit = "U" } },
                BoluscalcSettings = new cBoluscalcSettingsDTO { PatientId = loPatientId, MaxBolusInU = 12.5m },
            };
            var loSent = new cZipArchiveProfile(loPatient);
            byte[] laData = loSent.ToByteArray();

            using (var loReceived = new cZipArchiveProfile(laData))
            {
                // The rebuilt archive must give the same file name as the sent one for the same
                // prefix and extension.
                Assert.Equal(loSent.GenerateFileName("patient_", ".mylife"), loReceived.GenerateFileName("patient_", ".mylife"));
                Assert.True(loReceived.ZipEntryPatient.TryGetObject(out cPatientDTO loPatientBack));
                Assert.True(loReceived.ZipEntryDevices.TryGetList(out List<cDeviceDTO> loDevices));
                // Devices are read from their own entry and set on the patient before the whole
                // patient is compared with the one sent.
                loPatientBack.Devices = loDevices.ToArray();
                Assert.True(cPatientDTO.ObjectsAreEqual(loPatient, loPatientBack));
                Assert.True(loReceived.ZipEntryEventTypes.TryGetList(out List<cEventTypeDTO> loEventTypes));
                Assert.True(cEventTypeDTO.ObjectsAreEqual(loPatient.EventTypes[0], loEventTypes.Single()));
                Assert.True(loReceived.ZipEntryBolusCalcSettings.TryGetObject(out cBoluscalcSettingsDTO loSettings));
                Assert.Equal(12.5m, loSettings.MaxBolusInU);
            }
        }

        [Fact]
        public void EventArchiveSurvivesEncryptedBytesWithValidChecksumsAndRejectsCorruptBytes()
        {
            var loPatientId = Guid.NewGuid();
            var loEvents = new List<cEventDTO>
            {
                new cEventDTO { EventId = Guid.NewGuid(), PatientId = loPatientId, EventTypeId = 1, Value = "120", EventDateTime = 15000000000000000, LastEditTimeStamp = 15000000000000001, UserComment = "nach dem Essen" },
                new cEventDTO { EventId = Guid.NewGuid(), PatientId = loPatientId, EventTypeId = 2, Value = "4.5", DeviceId = Guid.NewGuid(), IndexOnDevice = 12 },
            };
            byte[] laData;
            // The bytes are taken inside the using block, before the sending archive is disposed.
            using (var loSent = new cZipArchiveEvent(loEvents, loPatientId))
            {
                laData = loSent.ToByteArray();
            }

            using (var loReceived = new cZipArchiveEvent(laData))
            {
                Assert.True(loReceived.ZipEntryEvent.TryGetList(out List<cEventDTO> loEventsBack));
                Assert.True(cEventDTO.ObjectsAreEqual(loEvents, loEventsBack));
                Assert.All(loEventsBack, loEvent => Assert.True(loEvent.IsChecksumValid()));
                // Changing Value after reading makes IsChecksumValid false, so the checksum covers
                // Value.
                loEventsBack[0].Value = "121";
                Assert.False(loEventsBack[0].IsChecksumValid());
                // converted to the older version, the entry stays the patient's
                loReceived.ZipEntryEvent.ConvertToVersion("1_0");
                Assert.True(loReceived.ZipEntryEvent.TryGetList(out List<cEventDTO> loEventsConverted));
                // After the conversion the entry reports "1_0" as its version and still holds both
                // events.
                Assert.Equal(("1_0", 2), (loReceived.ZipEntryEvent.ExtractCurrentVersion(), loEventsConverted.Count));
            }

            // With 16-byte AES blocks, Length - 17 is the last byte of the block before the final
            // one.
            laData[laData.Length - 17] ^= 0xFF; // spoils the padding of the last AES block
            // The constructor itself decrypts, so corrupt bytes fail at construction.
            Assert.Throws<cZipStreamDecryptException>(() => new cZipArchiveEvent(laData));
        }

        /// <summary>
        /// Each code name picks a subclass of cCloudServiceExecutionException, and any unknown name
        /// falls back to the base type.
        /// </summary>
        [Theory]
        [InlineData("Err_AuthenticationFailure", typeof(cAuthenticationFaultException))]
        [InlineData("Err_LoginAlreadyExisting", typeof(cUsernameAlreadyExistsException))]
        [InlineData("BlockedVersion", typeof(BlockedVersionException))]
        [InlineData("Client", typeof(cTimeDifferenceException))]
        [InlineData("SomethingElse", typeof(cCloudServiceExecutionException))]
        public void FaultCodesBecomeTheProjectsExceptions(string ptCode, Type poExpected)
        {
            var loFault = new FaultException(new FaultReason("x"), new FaultCode(ptCode, "http://tempuri.org/"), null);
            // ThrowsAny accepts derived types, so every mapped exception must inherit
            // cCloudServiceExecutionException; the next line pins the exact type.
            var loEx = Assert.ThrowsAny<cCloudServiceExecutionException>(() => cCloudServiceExecutionException.RethrowFaultException(loFault));
            Assert.Equal(poExpected, loEx.GetType());
            // The expected Cause is the code name parsed as eCause, e.g. "Client" gives
            // eCause.Client, while the fallback case expects eCause.Unknown.
            Assert.Equal(poExpected == typeof(cCloudServiceExecutionException) ? eCause.Unknown : Enum.Parse<eCause>(ptCode), loEx.Cause);
        }
    }
}
