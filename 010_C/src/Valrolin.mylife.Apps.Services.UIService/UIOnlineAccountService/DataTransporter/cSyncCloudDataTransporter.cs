/*
 * Converts between local storage records and the cloud DTOs used for sync, in both directions, for
 * patients and their profile, therapy, devices and event types, bolus calculator settings, device
 * uploads with their basal programs, events and distributors. On the way out, most timestamps go
 * through cDateTimeService.ConvertToInstant and NodaTime's ToUnixTimeTicks, and decimals become
 * strings through cDecimalStringInvariantConverter; on the way in, ConvertToDateTimeUTC and
 * ToDecimal reverse this. ToPatientDto builds one nested DTO from several separately loaded
 * records, while the inbound side is split into per-part From methods that the caller combines.
 * Device upload settings are kept locally as a JSON string and are expanded into typed settings
 * chosen by device type and firmware version. The Garvodor path looks up the last basal-rate event
 * in storage, which makes ToDeviceUploadDto the only asynchronous public method.
 */
using Newtonsoft.Json;
using NodaTime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Converters;
using Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram;
using Valrolin.mylife.Apps.Services.DeviceImport.Entities;
using Valrolin.mylife.Apps.Services.DeviceImport.Helper;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using cBasalProgram = Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram.cBasalProgram;
using cDeviceUpload = Valrolin.mylife.Apps.Services.Storage.ORM.cDeviceUpload;

namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService.DataTransporter
{
  /// <summary>
  /// Holds no state apart from one constant, so its methods can be called in any order and from any
  /// thread without setup; every conversion builds new objects from its arguments.
  /// </summary>
  public static class cSyncCloudDataTransporter
  {
    /// <summary>
    /// Raw therapy type number that FromPatientTherapyDto compares against before any enum cast; an
    /// inbound value equal to it is remapped instead of being cast directly.
    /// </summary>
    private const Int32 OTHER_USER_THERAPY_TYPE = 3;

    /// <summary>
    /// Assembles the full patient DTO from separately loaded records. Profile, therapy and bolus
    /// settings are optional: when one is null, the matching DTO property is simply not set. The
    /// device and event type lists are enumerated without a null check, so callers must pass lists,
    /// even empty ones. The three bolus sub-lists are read only when the settings record itself is
    /// non-null, and each becomes null in the DTO when it is null here.
    /// </summary>
    public static cPatientDTO ToPatientDto(cPatient poPatientOrm,
                                           cPatientProfile poPatientProfileOrm,
                                           cPatientTherapy poPatientTherapyOrm,
                                           cPatientBolusCalcSettings poBoluscalcSettingsOrm,
                                           List<cPatientBolusCalcSettingsCorrectionFactor> poBoluscalcSettingsCorrectionFactorOrm,
                                           List<cPatientBolusCalcSettingsICRatio> poBoluscalcSettingsIcRatioOrm,
                                           List<cPatientBolusCalcSettingsTargetBG> poBoluscalcSettingsTargetBgOrm,
                                           List<cPatientDevice> poPatientDeviceOrms,
                                           List<cEventType> poEventTypeOrms)
    {
      // The consent date is optional, and the DTO keeps null when the patient has not confirmed.
      Int64? loPatientConsentConfirmationDateAsTicks = null;
      if (poPatientOrm.PatientConsentConfirmedDateUTC != null)
      {
        // ToUnixTimeTicks counts 100-nanosecond ticks from the Unix epoch, so an instant exactly
        // one day after the epoch becomes 86,400 × 10,000,000 = 864,000,000,000.
        loPatientConsentConfirmationDateAsTicks = cDateTimeService.ConvertToInstant(poPatientOrm.PatientConsentConfirmedDateUTC.Value).ToUnixTimeTicks();
      }

      // Scalar fields are copied one to one, and the Gender enum is sent as its underlying number,
      // which FromPatientDto casts back without validation.
      var loDto = new cPatientDTO
                  {
                    DateOfBirth = poPatientOrm.DateOfBirthLocalDate,
                    EmailAddress = poPatientOrm.EmailAddress,
                    FirstName = poPatientOrm.FirstName,
                    Gender = (Int32) poPatientOrm.Gender,
                    Height = poPatientOrm.Height,
                    Id = poPatientOrm.Id,
                    LastName = poPatientOrm.LastName,
                    MiddleName = poPatientOrm.MiddleName,
                    Notes = poPatientOrm.Notes,
                    OnlineId = poPatientOrm.OnlineId,
                    OnlineUserId = poPatientOrm.OnlineUserId,
                    PhoneNumber1 = poPatientOrm.PhoneNumber1,
                    PhoneNumber2 = poPatientOrm.PhoneNumber2,
                    Street = poPatientOrm.Street,
                    Weight = poPatientOrm.Weight,
                    PatientConsentConfirmationDate = loPatientConsentConfirmationDateAsTicks
                  };

      // A missing sync timestamp is sent as seven days after DateTime.MinValue rather than as
      // null. FromPatientDto copies these values back unchanged, so a patient that had no
      // timestamps returns from a round trip carrying that placeholder value instead of null.
      loDto.LastClientSyncTimeStamp = poPatientOrm.LastClientSyncTimeStampUTC ?? DateTime.MinValue.AddDays(7);
      loDto.LastServerSyncTimeStamp = poPatientOrm.LastServerSyncTimeStampUTC ?? DateTime.MinValue.AddDays(7);

      // Only the fields passed through cDecimalStringInvariantConverter change representation;
      // FromPatientProfileDto parses them back. AvBloodGlucoseReadingSatisfactorySmallerThan is
      // assigned directly, unlike the other two average glucose thresholds, so the record and the
      // DTO share its type.
      if (poPatientProfileOrm != null)
      {
        var loPatientProfileDto = new cPatientProfileDTO
                                  {
                                    AfterBreakfastTimeRangeFrom = poPatientProfileOrm.AfterBreakfastTimeRangeFrom,
                                    AfterBreakfastTimeRangeTo = poPatientProfileOrm.AfterBreakfastTimeRangeTo,
                                    AfterDinnerTimeRangeFrom = poPatientProfileOrm.AfterDinnerTimeRangeFrom,
                                    AfterDinnerTimeRangeTo = poPatientProfileOrm.AfterDinnerTimeRangeTo,
                                    AfterLunchTimeRangeFrom = poPatientProfileOrm.AfterLunchTimeRangeFrom,
                                    AfterLunchTimeRangeTo = poPatientProfileOrm.AfterLunchTimeRangeTo,
                                    AvBloodGlucoseReadingExcellentSmallerThan = cDecimalStringInvariantConverter.ToString(poPatientProfileOrm.AvBloodGlucoseReadingExcellentSmallerThan),
                                    AvBloodGlucoseReadingGoodSmallerThan = cDecimalStringInvariantConverter.ToString(poPatientProfileOrm.AvBloodGlucoseReadingGoodSmallerThan),
                                    AvBloodGlucoseReadingSatisfactorySmallerThan = poPatientProfileOrm.AvBloodGlucoseReadingSatisfactorySmallerThan,
                                    AvNumberOfHyposExcellentSmallerThan = poPatientProfileOrm.AvNumberOfHyposExcellentSmallerThan,
                                    AvNumberOfHyposGoodSmallerThan = poPatientProfileOrm.AvNumberOfHyposGoodSmallerThan,
                                    AvNumberOfHyposSatisfactorySmallerThan = poPatientProfileOrm.AvNumberOfHyposSatisfactorySmallerThan,
                                    BeforeBreakfastTimeRangeFrom = poPatientProfileOrm.BeforeBreakfastTimeRangeFrom,
                                    BeforeBreakfastTimeRangeTo = poPatientProfileOrm.BeforeBreakfastTimeRangeTo,
                                    BeforeDinnerTimeRangeFrom = poPatientProfileOrm.BeforeDinnerTimeRangeFrom,
                                    BeforeDinnerTimeRangeTo = poPatientProfileOrm.BeforeDinnerTimeRangeTo,
                                    BeforeLunchTimeRangeFrom = poPatientProfileOrm.BeforeLunchTimeRangeFrom,
                                    BeforeLunchTimeRangeTo = poPatientProfileOrm.BeforeLunchTimeRangeTo,
                                    FrequencyBgExcellentGreaterThan = poPatientProfileOrm.FrequencyBgExcellentGreaterThan,
                                    FrequencyBgGoodGreaterThan = poPatientProfileOrm.FrequencyBgGoodGreaterThan,
                                    FrequencyBgPoorGreaterThan = poPatientProfileOrm.FrequencyBgPoorGreaterThan,
                                    FrequencyBgSatisfactoryGreaterThan = poPatientProfileOrm.FrequencyBgSatisfactoryGreaterThan,
                                    GlucoseHyper = cDecimalStringInvariantConverter.ToString(poPatientProfileOrm.GlucoseHyper),
                                    GlucoseHYPO = cDecimalStringInvariantConverter.ToString(poPatientProfileOrm.GlucoseHypo),
                                    GlucoseTargetLower = cDecimalStringInvariantConverter.ToString(poPatientProfileOrm.GlucoseTargetLower),
                                    GlucoseTargetUpper = cDecimalStringInvariantConverter.ToString(poPatientProfileOrm.GlucoseTargetUpper),
                                    PatientId = poPatientProfileOrm.PatientId,
                                    NightTimeRangeFrom = poPatientProfileOrm.NightTimeRangeFrom,
                                    NightTimeRangeTo = poPatientProfileOrm.NightTimeRangeTo,
                                    StandardDeviationExcellentSmallerThan = poPatientProfileOrm.StandardDeviationExcellentSmallerThan,
                                    StandardDeviationGoodSmallerThan = poPatientProfileOrm.StandardDeviationGoodSmallerThan,
                                    StandardDeviationSatisfactorySmallerThan = poPatientProfileOrm.StandardDeviationSatisfactorySmallerThan,
                                    TrackedEventTypeIDs = poPatientProfileOrm.TrackedEventTypeIDs
                                  };
        loDto.PatientProfile = loPatientProfileDto;
      }

      // Both enums go out as plain numbers. Because FromPatientTherapyDto remaps the value
      // OTHER_USER_THERAPY_TYPE to 2, any local therapy type with that numeric value would come
      // back as 2 after a round trip.
      if (poPatientTherapyOrm != null)
      {
        var loPatientTherapyDto = new cPatientTherapyDTO
                                  {
                                    DiabetesTherapyType = (Int32)poPatientTherapyOrm.DiabetesTherapyType,
                                    DiabetesType = (Int32) poPatientTherapyOrm.DiabetesType,
                                    DiagnosisDate = poPatientTherapyOrm.DiagnosisDate,
                                    Insulin = poPatientTherapyOrm.Insulin,
                                    LongActingInsulin = poPatientTherapyOrm.LongActingInsulin,
                                    NameOfPhysician = poPatientTherapyOrm.NameOfPhysician,
                                    Notes = poPatientTherapyOrm.Notes,
                                    PatientId = poPatientTherapyOrm.PatientId,
                                    ShortActingInsulin = poPatientTherapyOrm.ShortActingInsulin,
                                    TherapyStart = poPatientTherapyOrm.TherapyStart,
                                    TherapyEnd = poPatientTherapyOrm.TherapyEnd
                                  };

        loDto.PatientTherapy = loPatientTherapyDto;
      }

      // Each device goes through ToDeviceDto in list order, and an empty list gives an empty
      // array.
      var loDeviceDto = new List<cDeviceDTO>();
      foreach (var loDeviceOrm in poPatientDeviceOrms)
      {
        loDeviceDto.Add(cSyncCloudDataTransporter.ToDeviceDto(loDeviceOrm));
      }

      loDto.Devices = loDeviceDto.ToArray();

      // Each event type goes through ToEventTypeDto, which marks every one of them as user defined
      // whatever the stored record says.
      var loEventTypeDto = new List<cEventTypeDTO>();
      foreach (var loEventTypeOrm in poEventTypeOrms)
      {
        loEventTypeDto.Add(cSyncCloudDataTransporter.ToEventTypeDto(loEventTypeOrm));
      }

      loDto.EventTypes = loEventTypeDto.ToArray();

      // Without a settings record, none of the three sub-lists is converted, even if the caller
      // passed them.
      if (poBoluscalcSettingsOrm != null)
      {
        var loBoluscalcSettingsDto = new cBoluscalcSettingsDTO
                                     {
                                       Id = poBoluscalcSettingsOrm.Id,
                                       DurationOfInsulinActivityInMinutes = poBoluscalcSettingsOrm.DurationOfInsulinActivityInMinutes,
                                       MaxBolusInU = poBoluscalcSettingsOrm.MaxBolusInU,
                                       MinimumBGForCalculationInMgPerDL = poBoluscalcSettingsOrm.MinimumBGForCalculationInMgPerDL,
                                       PatientId = poBoluscalcSettingsOrm.PatientId,
                                       UseSuggestedBolus = poBoluscalcSettingsOrm.UseSuggestedBolus
                                     };

        // A null sub-list leaves the DTO list null, while an empty one produces an empty list.
        // FromBoluscalcSettingsDto keeps the same distinction on the way back.
        if (poBoluscalcSettingsCorrectionFactorOrm != null)
        {
          loBoluscalcSettingsDto.CorrectionFactor = new List<cBoluscalcSettingsCorrectionFactorDTO>();

          foreach (var loOrm in poBoluscalcSettingsCorrectionFactorOrm)
          {
            loBoluscalcSettingsDto.CorrectionFactor.Add(ToBoluscalcSettingsCorrectionFactorDto(loOrm));
          }
        }

        if (poBoluscalcSettingsIcRatioOrm != null)
        {
          loBoluscalcSettingsDto.ICRatio = new List<cBoluscalcSettingsICRatioDTO>();

          foreach (var loOrm in poBoluscalcSettingsIcRatioOrm)
          {
            loBoluscalcSettingsDto.ICRatio.Add(ToBoluscalcSettingsIcRatioDto(loOrm));
          }
        }

        if (poBoluscalcSettingsTargetBgOrm != null)
        {
          loBoluscalcSettingsDto.TargetBG = new List<cBoluscalcSettingsTargetBGDTO>();

          foreach (var loOrm in poBoluscalcSettingsTargetBgOrm)
          {
            loBoluscalcSettingsDto.TargetBG.Add(ToBoluscalcSettingsTargetBgDto(loOrm));
          }
        }

        loDto.BoluscalcSettings = loBoluscalcSettingsDto;
      }

      return loDto;
    }

    /// <summary>
    /// Restores only the patient's own fields. Profile, therapy, devices, event types and bolus
    /// settings carried in the same DTO are ignored here and must be converted with their own From
    /// methods. Gender is cast without a range check, so an unknown number becomes an unnamed
    /// eGender value.
    /// </summary>
    public static cPatient FromPatientDto(cPatientDTO poPatientDto)
    {
      DateTime? loPatientConsentConfirmedDateUTC = null;
      if (poPatientDto.PatientConsentConfirmationDate.HasValue)
      {
        // This is the inverse of the ConvertToInstant and ToUnixTimeTicks step in ToPatientDto,
        // turning epoch ticks back into a UTC DateTime.
        loPatientConsentConfirmedDateUTC = cDateTimeService.ConvertToDateTimeUTC(poPatientDto.PatientConsentConfirmationDate.Value);
      }

      var loPatient = new cPatient
                      {
                        DateOfBirthLocalDate = poPatientDto.DateOfBirth,
                        EmailAddress = poPatientDto.EmailAddress,
                        FirstName = poPatientDto.FirstName,
                        Gender = (eGender) poPatientDto.Gender,
                        Height = poPatientDto.Height,
                        Id = poPatientDto.Id,
                        LastName = poPatientDto.LastName,
                        MiddleName = poPatientDto.MiddleName,
                        Notes = poPatientDto.Notes,
                        OnlineId = poPatientDto.OnlineId,
                        OnlineUserId = poPatientDto.OnlineUserId,
                        PhoneNumber1 = poPatientDto.PhoneNumber1,
                        PhoneNumber2 = poPatientDto.PhoneNumber2,
                        Street = poPatientDto.Street,
                        Weight = poPatientDto.Weight,
                        PatientConsentConfirmedDateUTC = loPatientConsentConfirmedDateUTC,
                        LastClientSyncTimeStampUTC = poPatientDto.LastClientSyncTimeStamp,
                        LastServerSyncTimeStampUTC = poPatientDto.LastServerSyncTimeStamp
                      };

      return loPatient;
    }

    /// <summary>
    /// The inverse of the profile block in ToPatientDto. String thresholds and glucose limits are
    /// parsed with ToDecimal, with 0 passed as the second argument, and every other field is copied
    /// as it is. The DTO must not be null, because it is dereferenced directly.
    /// </summary>
    public static cPatientProfile FromPatientProfileDto(cPatientProfileDTO poPatientProfileDto)
    {
      var loPatientProfile = new cPatientProfile
                             {
                               AfterBreakfastTimeRangeFrom = poPatientProfileDto.AfterBreakfastTimeRangeFrom,
                               AfterBreakfastTimeRangeTo = poPatientProfileDto.AfterBreakfastTimeRangeTo,
                               AfterDinnerTimeRangeFrom = poPatientProfileDto.AfterDinnerTimeRangeFrom,
                               AfterDinnerTimeRangeTo = poPatientProfileDto.AfterDinnerTimeRangeTo,
                               AfterLunchTimeRangeFrom = poPatientProfileDto.AfterLunchTimeRangeFrom,
                               AfterLunchTimeRangeTo = poPatientProfileDto.AfterLunchTimeRangeTo,
                               AvBloodGlucoseReadingExcellentSmallerThan = cDecimalStringInvariantConverter.ToDecimal(poPatientProfileDto.AvBloodGlucoseReadingExcellentSmallerThan,0),
                               AvBloodGlucoseReadingGoodSmallerThan = cDecimalStringInvariantConverter.ToDecimal(poPatientProfileDto.AvBloodGlucoseReadingGoodSmallerThan,0),
                               AvBloodGlucoseReadingSatisfactorySmallerThan = poPatientProfileDto.AvBloodGlucoseReadingSatisfactorySmallerThan,
                               AvNumberOfHyposExcellentSmallerThan = poPatientProfileDto.AvNumberOfHyposExcellentSmallerThan,
                               AvNumberOfHyposGoodSmallerThan = poPatientProfileDto.AvNumberOfHyposGoodSmallerThan,
                               AvNumberOfHyposSatisfactorySmallerThan = poPatientProfileDto.AvNumberOfHyposSatisfactorySmallerThan,
                               BeforeBreakfastTimeRangeFrom = poPatientProfileDto.BeforeBreakfastTimeRangeFrom,
                               BeforeBreakfastTimeRangeTo = poPatientProfileDto.BeforeBreakfastTimeRangeTo,
                               BeforeDinnerTimeRangeFrom = poPatientProfileDto.BeforeDinnerTimeRangeFrom,
                               BeforeDinnerTimeRangeTo = poPatientProfileDto.BeforeDinnerTimeRangeTo,
                               BeforeLunchTimeRangeFrom = poPatientProfileDto.BeforeLunchTimeRangeFrom,
                               BeforeLunchTimeRangeTo = poPatientProfileDto.BeforeLunchTimeRangeTo,
                               FrequencyBgExcellentGreaterThan = poPatientProfileDto.FrequencyBgExcellentGreaterThan,
                               FrequencyBgGoodGreaterThan = poPatientProfileDto.FrequencyBgGoodGreaterThan,
                               FrequencyBgPoorGreaterThan = poPatientProfileDto.FrequencyBgPoorGreaterThan,
                               FrequencyBgSatisfactoryGreaterThan = poPatientProfileDto.FrequencyBgSatisfactoryGreaterThan,
                               GlucoseHyper = cDecimalStringInvariantConverter.ToDecimal(poPatientProfileDto.GlucoseHyper,0),
                               GlucoseHypo = cDecimalStringInvariantConverter.ToDecimal(poPatientProfileDto.GlucoseHYPO,0),
                               GlucoseTargetLower = cDecimalStringInvariantConverter.ToDecimal(poPatientProfileDto.GlucoseTargetLower,0),
                               GlucoseTargetUpper = cDecimalStringInvariantConverter.ToDecimal(poPatientProfileDto.GlucoseTargetUpper,0),
                               NightTimeRangeFrom = poPatientProfileDto.NightTimeRangeFrom,
                               NightTimeRangeTo = poPatientProfileDto.NightTimeRangeTo,
                               PatientId = poPatientProfileDto.PatientId,
                               StandardDeviationExcellentSmallerThan = poPatientProfileDto.StandardDeviationExcellentSmallerThan,
                               StandardDeviationGoodSmallerThan = poPatientProfileDto.StandardDeviationGoodSmallerThan,
                               StandardDeviationSatisfactorySmallerThan = poPatientProfileDto.StandardDeviationSatisfactorySmallerThan,
                               TrackedEventTypeIDs = poPatientProfileDto.TrackedEventTypeIDs
                             };

      return loPatientProfile;
    }

    /// <summary>
    /// Restores the therapy record. It is the only inbound conversion in this class that remaps and
    /// validates an enum number; DiabetesType is still cast unchecked.
    /// </summary>
    public static cPatientTherapy FromPatientTherapyDto(cPatientTherapyDTO poPatientTherapyDto)
    {
      // The check works on the raw number so the remap can happen before any enum cast takes
      // place.
      var loDiabetesTherapyType = (Int32)poPatientTherapyDto.DiabetesTherapyType;
      eDiabetesTherapyType loConvertedDiabetesTherapyType;

      // Example: an inbound value of 3 stores as therapy type 2, while any other number is cast
      // and then checked against the enum.
      if (loDiabetesTherapyType == OTHER_USER_THERAPY_TYPE)
      {
        loConvertedDiabetesTherapyType = (eDiabetesTherapyType)2;  // need to convert the value of "other" therapy type from the old value (3) to new value (2)
      }
      else
      {
        loConvertedDiabetesTherapyType = (eDiabetesTherapyType)loDiabetesTherapyType;
        // Enum.IsDefined accepts only numbers that have a named member; for example, a number with
        // no member falls back to NotSpecified instead of being stored as it is.
        if (!Enum.IsDefined(typeof(eDiabetesTherapyType), loConvertedDiabetesTherapyType)) // in case the stored therapy type is unknown, we default to not specified
        {
          loConvertedDiabetesTherapyType = eDiabetesTherapyType.NotSpecified;
        }
      }
                                 
      var loPatientTherapy = new cPatientTherapy
                             {
                               DiabetesTherapyType = loConvertedDiabetesTherapyType,
                               DiabetesType = (eDiabetesType) poPatientTherapyDto.DiabetesType,
                               DiagnosisDate = poPatientTherapyDto.DiagnosisDate,
                               Insulin = poPatientTherapyDto.Insulin,
                               LongActingInsulin = poPatientTherapyDto.LongActingInsulin,
                               NameOfPhysician = poPatientTherapyDto.NameOfPhysician,
                               Notes = poPatientTherapyDto.Notes,
                               PatientId = poPatientTherapyDto.PatientId,
                               ShortActingInsulin = poPatientTherapyDto.ShortActingInsulin,
                               TherapyEnd = poPatientTherapyDto.TherapyEnd,
                               TherapyStart = poPatientTherapyDto.TherapyStart
                             };

      return loPatientTherapy;
    }

    /// <summary>
    /// Array overload of FromDeviceDtos with the same per-item conversion and order. A null array
    /// throws, because it is enumerated without a check.
    /// </summary>
    public static List<cPatientDevice> FromPatientDeviceDtos(cDeviceDTO[] paDevices)
    {
      var loDeviceList = new List<cPatientDevice>();

      foreach (var loDeviceDto in paDevices)
      {
        loDeviceList.Add(cSyncCloudDataTransporter.FromDeviceDto(loDeviceDto));
      }
      return loDeviceList;
    }

    /// <summary>
    /// Converts each record with ToDeviceDto in order and returns a new list. This is the list form
    /// of the device loop inside ToPatientDto.
    /// </summary>
    public static List<cDeviceDTO> ToDeviceDtos(List<cPatientDevice> poDeviceOrms)
    {
      var loDeviceList = new List<cDeviceDTO>();
      foreach (var loDeviceOrm in poDeviceOrms)
      {
        loDeviceList.Add(cSyncCloudDataTransporter.ToDeviceDto(loDeviceOrm));
      }
      return loDeviceList;
    }

    /// <summary>
    /// List overload of FromPatientDeviceDtos, with identical per-item logic through FromDeviceDto.
    /// </summary>
    public static List<cPatientDevice> FromDeviceDtos(List<cDeviceDTO> poDeviceDtos)
    {
      var loDeviceList = new List<cPatientDevice>();

      foreach (var loDeviceDto in poDeviceDtos)
      {
        loDeviceList.Add(cSyncCloudDataTransporter.FromDeviceDto(loDeviceDto));
      }
      return loDeviceList;
    }

    #region DeviceDto

    /// <summary>
    /// AddDate is always converted to epoch ticks, while RemoveDate is converted only when present
    /// and otherwise stays null. All other fields are copied as they are.
    /// </summary>
    public static cDeviceDTO ToDeviceDto(cPatientDevice poDeviceOrm)
    {
      Int64? loRemoveDate = null;
      if (poDeviceOrm.RemoveDate != null)
      {
        loRemoveDate = cDateTimeService.ConvertToInstant(poDeviceOrm.RemoveDate.Value).ToUnixTimeTicks();
      }

      var loDeviceDto = new cDeviceDTO
                        {
                          AddDate = cDateTimeService.ConvertToInstant(poDeviceOrm.AddDate).ToUnixTimeTicks(),
                          DeviceId = poDeviceOrm.DeviceId,
                          DeviceTypeId = poDeviceOrm.DeviceTypeId,
                          LastDeviceImportId = poDeviceOrm.LastDeviceImportId,
                          PatientId = poDeviceOrm.PatientId,
                          RemoveDate = loRemoveDate,
                          SerialNumber = poDeviceOrm.SerialNumber,
                          Version = poDeviceOrm.Version,
                          Active = poDeviceOrm.Active
                        };

      return loDeviceDto;
    }

    /// <summary>
    /// The inverse of ToDeviceDto: epoch ticks become UTC DateTimes, and a null RemoveDate stays
    /// null.
    /// </summary>
    public static cPatientDevice FromDeviceDto(cDeviceDTO poDeviceDto)
    {
      DateTime? loRemoveDate = null;
      if (poDeviceDto.RemoveDate != null)
      {
        loRemoveDate = cDateTimeService.ConvertToDateTimeUTC(poDeviceDto.RemoveDate.Value);
      }

      var loDeviceOrm = new cPatientDevice
                        {
                          AddDate = cDateTimeService.ConvertToDateTimeUTC(poDeviceDto.AddDate),
                          DeviceId = poDeviceDto.DeviceId,
                          DeviceTypeId = poDeviceDto.DeviceTypeId,
                          LastDeviceImportId = poDeviceDto.LastDeviceImportId,
                          PatientId = poDeviceDto.PatientId,
                          RemoveDate = loRemoveDate,
                          SerialNumber = poDeviceDto.SerialNumber,
                          Version = poDeviceDto.Version,
                          Active = poDeviceDto.Active
                        };

      return loDeviceOrm;
    }

    #endregion

    #region EventTypeDto

    /// <summary>
    /// Converts each event type with ToEventTypeDto, preserving order.
    /// </summary>
    public static List<cEventTypeDTO> ToEventTypeDtos(List<cEventType> poEventTypeOrms)
    {
      var loEventTypeDtos = new List<cEventTypeDTO>();
      foreach (var loEventTypeOrm in poEventTypeOrms)
      {
        loEventTypeDtos.Add(cSyncCloudDataTransporter.ToEventTypeDto(loEventTypeOrm));
      }
      return loEventTypeDtos;
    }

    /// <summary>
    /// Converts each event type DTO with FromEventTypeDto, preserving order.
    /// </summary>
    public static List<cEventType> FromEventTypeDtos(List<cEventTypeDTO> poEventTypeDtos)
    {
      var loEventTypes = new List<cEventType>();
      foreach (var loEventTypeDto in poEventTypeDtos)
      {
        loEventTypes.Add(cSyncCloudDataTransporter.FromEventTypeDto(loEventTypeDto));
      }
      return loEventTypes;
    }

    /// <summary>
    /// IsUserDefined is forced to true for every event type, and FromEventTypeDto never reads it
    /// back, so the flag has no effect on a round trip. MaxValue and MinValue travel as converter
    /// strings.
    /// </summary>
    public static cEventTypeDTO ToEventTypeDto(cEventType poEventTypeOrm)
    {
      var loEventTypeDto = new cEventTypeDTO
                           {
                             Description = poEventTypeOrm.Description,
                             DescriptionLabel = poEventTypeOrm.DescriptionLabel,
                             Id = poEventTypeOrm.Id,
                             IsUserDefined = true,
                             MaxValue = cDecimalStringInvariantConverter.ToString(poEventTypeOrm.MaxValue),
                             MinValue = cDecimalStringInvariantConverter.ToString(poEventTypeOrm.MinValue),        // otherwise String is "Min" for EventType InsulinSyringe
                             Unit = poEventTypeOrm.Unit,
                             ValueList = poEventTypeOrm.ValueList,
                             ValueType = (Int32) poEventTypeOrm.ValueType
                           };

      return loEventTypeDto;
    }

    /// <summary>
    /// The inverse of ToEventTypeDto. Min and max strings are parsed with ToDecimal, with 0 passed
    /// as the second argument, and ValueType is cast to eEventValueType without validation.
    /// </summary>
    public static cEventType FromEventTypeDto(cEventTypeDTO poEventTypeDto)
    {
      var loEventType = new cEventType
                           {
                             Description = poEventTypeDto.Description,
                             DescriptionLabel = poEventTypeDto.DescriptionLabel,
                             Id = poEventTypeDto.Id,
                             MaxValue = cDecimalStringInvariantConverter.ToDecimal(poEventTypeDto.MaxValue, 0),
                             MinValue = cDecimalStringInvariantConverter.ToDecimal(poEventTypeDto.MinValue, 0),        // otherwise String is "Min" for EventType InsulinSyringe
                             Unit = poEventTypeDto.Unit,
                             ValueList = poEventTypeDto.ValueList,
                             ValueType = (eEventValueType) poEventTypeDto.ValueType
                           };

      return loEventType;
    }

    #endregion

    #region Bolus Calculator


    /// <summary>
    /// Copies one correction factor entry field for field. The start and end times are already
    /// stored as ticks and pass through unchanged, unlike the timestamps that go through
    /// cDateTimeService elsewhere in this class.
    /// </summary>
    public static cBoluscalcSettingsCorrectionFactorDTO ToBoluscalcSettingsCorrectionFactorDto(cPatientBolusCalcSettingsCorrectionFactor poOrm)
    {
      var loDto = new cBoluscalcSettingsCorrectionFactorDTO
                  {
                    Id = poOrm.Id,
                    BolusCalcSettingsId = poOrm.BolusCalcSettingsId,
                    CorrectionFactorValueInMgPerDlPerU = poOrm.CorrectionFactorValueInMgPerDlPerU,
                    CorrectionFactorStartTimeAsTicks = poOrm.CorrectionFactorStartTimeAsTicks,
                    CorrectionFactorEndTimeAsTicks = poOrm.CorrectionFactorEndTimeAsTicks
                  };

      return loDto;
    }

    /// <summary>
    /// The inverse of ToBoluscalcSettingsCorrectionFactorDto; the tick-based time window is copied
    /// as it is, with no date conversion.
    /// </summary>
    public static cPatientBolusCalcSettingsCorrectionFactor FromBoluscalcSettingsCorrectionFactorDto(cBoluscalcSettingsCorrectionFactorDTO poDto)
    {
      var loOrm = new cPatientBolusCalcSettingsCorrectionFactor
                  {
                    Id = poDto.Id,
                    BolusCalcSettingsId = poDto.BolusCalcSettingsId,
                    CorrectionFactorValueInMgPerDlPerU = poDto.CorrectionFactorValueInMgPerDlPerU,
                    CorrectionFactorStartTimeAsTicks = poDto.CorrectionFactorStartTimeAsTicks,
                    CorrectionFactorEndTimeAsTicks = poDto.CorrectionFactorEndTimeAsTicks
                  };

      return loOrm;
    }


    /// <summary>
    /// Copies one insulin-to-carb ratio entry, passing its tick-based start and end times through
    /// unchanged.
    /// </summary>
    public static cBoluscalcSettingsICRatioDTO ToBoluscalcSettingsIcRatioDto(cPatientBolusCalcSettingsICRatio poOrm)
    {
      var loDto = new cBoluscalcSettingsICRatioDTO
                  {
                    Id = poOrm.Id,
                    BolusCalcSettingsId = poOrm.BolusCalcSettingsId,
                    ICRatioValueInGCarbs = poOrm.ICRatioValueInGCarbs,
                    ICRatioStartTimeAsTicks = poOrm.ICRatioStartTimeAsTicks,
                    ICRatioEndTimeAsTicks = poOrm.ICRatioEndTimeAsTicks
                  };

      return loDto;
    }

    /// <summary>
    /// The inverse of ToBoluscalcSettingsIcRatioDto, with no conversion of any field.
    /// </summary>
    public static cPatientBolusCalcSettingsICRatio FromBoluscalcSettingsIcRatioDto(cBoluscalcSettingsICRatioDTO poDto)
    {
      var loOrm = new cPatientBolusCalcSettingsICRatio
                  {
                    Id = poDto.Id,
                    BolusCalcSettingsId = poDto.BolusCalcSettingsId,
                    ICRatioValueInGCarbs = poDto.ICRatioValueInGCarbs,
                    ICRatioStartTimeAsTicks = poDto.ICRatioStartTimeAsTicks,
                    ICRatioEndTimeAsTicks = poDto.ICRatioEndTimeAsTicks
                  };

      return loOrm;
    }


    /// <summary>
    /// Copies one target glucose entry, including its correction threshold and tick-based time
    /// window.
    /// </summary>
    public static cBoluscalcSettingsTargetBGDTO ToBoluscalcSettingsTargetBgDto(cPatientBolusCalcSettingsTargetBG poOrm)
    {
      var loDto = new cBoluscalcSettingsTargetBGDTO
                  {
                    Id = poOrm.Id,
                    BolusCalcSettingsId = poOrm.BolusCalcSettingsId,
                    TargetBGCorrectionThresholdInMgPerDl = poOrm.TargetBGCorrectionThresholdInMgPerDl,
                    TargetBGValueInMgPerDl = poOrm.TargetBGValueInMgPerDl,
                    TargetBGStartTimeAsTicks = poOrm.TargetBGStartTimeAsTicks,
                    TargetBGEndTimeAsTicks = poOrm.TargetBGEndTimeAsTicks
                  };

      return loDto;
    }

    /// <summary>
    /// The inverse of ToBoluscalcSettingsTargetBgDto, with no conversion of any field.
    /// </summary>
    public static cPatientBolusCalcSettingsTargetBG FromBoluscalcSettingsTargetBgDto(cBoluscalcSettingsTargetBGDTO poDto)
    {
      var loOrm = new cPatientBolusCalcSettingsTargetBG
                  {
                    Id = poDto.Id,
                    BolusCalcSettingsId = poDto.BolusCalcSettingsId,
                    TargetBGCorrectionThresholdInMgPerDl = poDto.TargetBGCorrectionThresholdInMgPerDl,
                    TargetBGValueInMgPerDl = poDto.TargetBGValueInMgPerDl,
                    TargetBGStartTimeAsTicks = poDto.TargetBGStartTimeAsTicks,
                    TargetBGEndTimeAsTicks = poDto.TargetBGEndTimeAsTicks
                  };

      return loOrm;
    }


    /// <summary>
    /// Splits one nested bolus settings DTO back into the four separate records that ToPatientDto
    /// takes as input. A null DTO gives four null outputs. Otherwise the settings record is always
    /// built, and each sub-list is null exactly when the DTO's matching list is null.
    /// </summary>
    public static void FromBoluscalcSettingsDto(cBoluscalcSettingsDTO poDto,
                                                out cPatientBolusCalcSettings poBoluscalcSettings,
                                                out List<cPatientBolusCalcSettingsCorrectionFactor> poBoluscalcSettingsCF,
                                                out List<cPatientBolusCalcSettingsICRatio> poBoluscalcSettingsIcRatio,
                                                out List<cPatientBolusCalcSettingsTargetBG> poBoluscalcSettingsTargetBg)
    {
      // C# requires every out parameter to be assigned before returning, and setting all four
      // first also covers the early return below.
      poBoluscalcSettings = null;
      poBoluscalcSettingsCF = null;
      poBoluscalcSettingsIcRatio = null;
      poBoluscalcSettingsTargetBg = null;

      if (poDto == null)
      {
        return;
      }

      poBoluscalcSettings = new cPatientBolusCalcSettings
                            {
                              Id = poDto.Id,
                              PatientId = poDto.PatientId,
                              MaxBolusInU = poDto.MaxBolusInU,
                              UseSuggestedBolus = poDto.UseSuggestedBolus,
                              DurationOfInsulinActivityInMinutes = poDto.DurationOfInsulinActivityInMinutes,
                              MinimumBGForCalculationInMgPerDL = poDto.MinimumBGForCalculationInMgPerDL
                            };

      // An empty DTO list gives an empty output list, not null, so callers can tell "no entries"
      // apart from "not sent".
      if (poDto.CorrectionFactor != null)
      {
        poBoluscalcSettingsCF = new List<cPatientBolusCalcSettingsCorrectionFactor>();

        foreach (var loDto in poDto.CorrectionFactor)
        {
          poBoluscalcSettingsCF.Add(FromBoluscalcSettingsCorrectionFactorDto(loDto));
        }
      }

      if (poDto.ICRatio != null)
      {
        poBoluscalcSettingsIcRatio = new List<cPatientBolusCalcSettingsICRatio>();

        foreach (var loDto in poDto.ICRatio)
        {
          poBoluscalcSettingsIcRatio.Add(FromBoluscalcSettingsIcRatioDto(loDto));
        }
      }

      if (poDto.TargetBG != null)
      {
        poBoluscalcSettingsTargetBg = new List<cPatientBolusCalcSettingsTargetBG>();

        foreach (var loDto in poDto.TargetBG)
        {
          poBoluscalcSettingsTargetBg.Add(FromBoluscalcSettingsTargetBgDto(loDto));
        }
      }
    }
    #endregion

    /// <summary>
    /// Returns null without touching storage when there is no id, and also when the repository
    /// lookup reports no success. Otherwise the event comes back through ToEventDto, so it carries
    /// a computed CRC32 checksum. A new repository is created on every call.
    /// </summary>
    private static async Task<cEventDTO> GetEvent(Guid? poEventId, iStorageService poStorageService)
    {
      cEventDTO loEventDto = null;
      if (poEventId != null)
      {
        var loEventRepository = new cEventRepository(poStorageService);
        var loResult = await loEventRepository.TryGetByIDUnique(poEventId.Value);
        if (loResult.Success)
        {
          loEventDto = cSyncCloudDataTransporter.ToEventDto(loResult.Result);
        }
      }
      return loEventDto;
    }

    #region GarvodorSettings

    /// <summary>
    /// Builds the version-11 settings DTO, embedding the looked-up event DTO in place of the stored
    /// event id. A null event leaves LastEventBasalRate null.
    /// </summary>
    private static cGarvodorSettingsDTO11 ToGarvodorSettingsDTO(cGarvodorSettings11 poGarvodorSettings, cEventDTO poEventDTO)
    {
      var loGarvodorSettingsDTO = new cGarvodorSettingsDTO11()
                                  {
                                    BolusIncStep = poGarvodorSettings.BolusIncStep,
                                    LastAlertCount = poGarvodorSettings.LastAlertCount,
                                    LastAlertCounterNumber = poGarvodorSettings.LastAlertCounterNumber,
                                    LastEventBasalRate = poEventDTO,
                                    LastEventCount = poGarvodorSettings.LastEventCount,
                                    LastEventCounterNumber = poGarvodorSettings.LastEventCounterNumber,
                                    PumpIsOn = poGarvodorSettings.PumpIsOn,
                                    RemainingLifetime = poGarvodorSettings.RemainingLifetime
                                  };
      return loGarvodorSettingsDTO;
    }

    /// <summary>
    /// Same as the version-11 overload, plus the system count and sequence fields that only the
    /// version-15 settings have.
    /// </summary>
    private static cGarvodorSettingsDTO15 ToGarvodorSettingsDTO(cGarvodorSettings15 poGarvodorSettings, cEventDTO poEventDTO)
    {
      var loGarvodorSettingsDTO = new cGarvodorSettingsDTO15()
                                  {
                                    BolusIncStep = poGarvodorSettings.BolusIncStep,
                                    LastAlertCount = poGarvodorSettings.LastAlertCount,
                                    LastAlertSequenceNumber = poGarvodorSettings.LastAlertSequenceNumber,
                                    LastEventBasalRate = poEventDTO,
                                    LastEventCount = poGarvodorSettings.LastEventCount,
                                    LastEventSequenceNumber = poGarvodorSettings.LastEventSequenceNumber,
                                    LastSystemCount = poGarvodorSettings.LastSystemCount,
                                    LastSystemSequenceNumber = poGarvodorSettings.LastSystemSequenceNumber,
                                    PumpIsOn = poGarvodorSettings.PumpIsOn,
                                    RemainingLifetime = poGarvodorSettings.RemainingLifetime
                                  };
      return loGarvodorSettingsDTO;
    }

    /// <summary>
    /// Keeps only the EventId of the embedded basal-rate event, so any other event data in the DTO
    /// is dropped. A missing event gives a null id through the null-conditional access.
    /// </summary>
    private static cGarvodorSettings11 ToGarvodorSettings(cGarvodorSettingsDTO11 poDTO)
    {
      var loGarvodorSettings = new cGarvodorSettings11
                               {
                                 BolusIncStep = poDTO.BolusIncStep,
                                 LastAlertCount = poDTO.LastAlertCount,
                                 LastAlertCounterNumber = poDTO.LastAlertCounterNumber,
                                 LastBasalRateEventId = poDTO.LastEventBasalRate?.EventId,
                                 LastEventCount = poDTO.LastEventCount,
                                 LastEventCounterNumber = poDTO.LastEventCounterNumber,
                                 PumpIsOn = poDTO.PumpIsOn,
                                 RemainingLifetime = poDTO.RemainingLifetime
                               };

      return loGarvodorSettings;
    }

    /// <summary>
    /// The version-15 counterpart of the overload above, with the same reduction of the embedded
    /// event to its id.
    /// </summary>
    private static cGarvodorSettings15 ToGarvodorSettings(cGarvodorSettingsDTO15 poDTO)
    {
      var loGarvodorSettings = new cGarvodorSettings15
                               {
                                 BolusIncStep = poDTO.BolusIncStep,
                                 LastAlertCount = poDTO.LastAlertCount,
                                 LastAlertSequenceNumber = poDTO.LastAlertSequenceNumber,
                                 LastBasalRateEventId = poDTO.LastEventBasalRate?.EventId,
                                 LastEventCount = poDTO.LastEventCount,
                                 LastEventSequenceNumber = poDTO.LastEventSequenceNumber,
                                 LastSystemCount = poDTO.LastSystemCount,
                                 LastSystemSequenceNumber = poDTO.LastSystemSequenceNumber,
                                 PumpIsOn = poDTO.PumpIsOn,
                                 RemainingLifetime = poDTO.RemainingLifetime
                               };

      return loGarvodorSettings;
    }

    #endregion

    #region DeviceUpload

    /// <summary>
    /// Builds the upload DTO and expands the stored JSON settings into the typed DTO property for
    /// the device. For Garvodor devices, the firmware version parsed from the Version string
    /// decides which settings type is used, and only GarvoDor_15 and GarvoDor_10 produce settings.
    /// For any other version or device type, the settings string is not carried over.
    /// poBasalPrograms must not be null, because it is enumerated without a check.
    /// </summary>
    public static async Task<cDeviceUploadDTO> ToDeviceUploadDto(cDeviceUpload poDeviceUpload,
                                                                 List<cBasalProgram> poBasalPrograms,
                                                                 iStorageService poStorageService)
    {
      var loDeviceUploadDto = new cDeviceUploadDTO
                              {
                                ActiveBasalProgramName = poDeviceUpload.ActiveBasalProgramName,
                                DeviceName = poDeviceUpload.DeviceName,
                                DeviceSerialNumber = poDeviceUpload.DeviceSerialNumber,
                                DeviceTypeId = poDeviceUpload.DeviceTypeId,
                                Id = poDeviceUpload.Id,
                                PatientId = poDeviceUpload.PatientId,
                                UploadDateTime = cDateTimeService.ConvertToInstant(poDeviceUpload.UploadDateTime).ToUnixTimeTicks(),
                                TimeDeltaInSeconds = poDeviceUpload.TimeDeltaInSeconds,
                                Version = poDeviceUpload.Version
                              };
      // Without stored settings, every typed settings property of the DTO stays unset.
      if (poDeviceUpload.DeviceSettings != null)
      {
        if (loDeviceUploadDto.DeviceTypeId.Equals((int)eCLOUD_DEVICE_TYPE.GARVODOR_V1_X_CASED))
        {
          // The version comes from the DTO's Version field, which was just copied from the record,
          // so the record's Version string alone picks the settings format.
          var loVersion = cDeviceImportHelper.ConvertMasterSoftwareVersion(loDeviceUploadDto.Version, true);

          if (loVersion.Equals(eGarvoDorVersion.GarvoDor_15))
          {
            var loSettings =  poDeviceUpload.DeviceSettings.JsonDeserialize<cGarvodorSettings15>();

            // Replaces the stored event id with the full event DTO; this is the only await, and it
            // results in a storage read per upload.
            var loEventDTO = await cSyncCloudDataTransporter.GetEvent(loSettings.LastBasalRateEventId, poStorageService);
            loDeviceUploadDto.GarvodorSettings15 = ToGarvodorSettingsDTO(loSettings, loEventDTO);
          }
          else if (loVersion.Equals(eGarvoDorVersion.GarvoDor_10))
          {
            var loSettings = poDeviceUpload.DeviceSettings.JsonDeserialize<cGarvodorSettings11>();

            var loEventDTO = await cSyncCloudDataTransporter.GetEvent(loSettings.LastBasalRateEventId, poStorageService);

            loDeviceUploadDto.GarvodorSettings11 = ToGarvodorSettingsDTO(loSettings, loEventDTO);
          }
        }
        else if (loDeviceUploadDto.DeviceTypeId.Equals((int)eCLOUD_DEVICE_TYPE.OMNIPOD))
        {
          // Omnipod settings are deserialized straight into the DTO type, with no intermediate
          // record type or lookup.
          loDeviceUploadDto.OmnipodSettings = poDeviceUpload.DeviceSettings.JsonDeserialize<cOmnipodSettingsDTO>();
        }
      }
      
      // The DTO always receives a list, which is empty when no programs were passed in.
      loDeviceUploadDto.BasalPrograms = new List<cBasalProgramDTO>();
      foreach (var loBasalProgram in poBasalPrograms)
      {
        loDeviceUploadDto.BasalPrograms.Add(cSyncCloudDataTransporter.ToBasalProgramDto(loBasalProgram));
      }
 
      return loDeviceUploadDto;
    }


    /// <summary>
    /// The inverse of ToDeviceUploadDto for the upload record itself; the DTO's basal programs are
    /// not converted here and need FromBasalProgramDto. Typed settings are serialized back into the
    /// DeviceSettings JSON string. For Garvodor devices, version-15 settings take precedence when
    /// both are present, and if neither is present, DeviceSettings stays unset. Other device types
    /// leave it unset as well.
    /// </summary>
    public static cDeviceUpload FromDeviceUploadDto(cDeviceUploadDTO poDeviceUploadDto)
    {
      var loDeviceUpload = new cDeviceUpload
                           {
                             ActiveBasalProgramName = poDeviceUploadDto.ActiveBasalProgramName,
                             DeviceName = poDeviceUploadDto.DeviceName,
                             DeviceSerialNumber = poDeviceUploadDto.DeviceSerialNumber,
                             DeviceTypeId = poDeviceUploadDto.DeviceTypeId,
                             Id = poDeviceUploadDto.Id,
                             PatientId = poDeviceUploadDto.PatientId,
                             UploadDateTime = cDateTimeService.ConvertToDateTimeUTC(poDeviceUploadDto.UploadDateTime),
                             TimeDeltaInSeconds = poDeviceUploadDto.TimeDeltaInSeconds,
                             Version = poDeviceUploadDto.Version
                           };

      if (loDeviceUpload.DeviceTypeId.Equals((int)eCLOUD_DEVICE_TYPE.GARVODOR_V1_X_CASED))
      {
        if (poDeviceUploadDto.GarvodorSettings15 != null)
        {
          // Only the event id survives this step, so the next ToDeviceUploadDto call has to look
          // the event up in storage again.
          loDeviceUpload.DeviceSettings = JsonConvert.SerializeObject(ToGarvodorSettings(poDeviceUploadDto.GarvodorSettings15));
        }
        else if (poDeviceUploadDto.GarvodorSettings11 != null)
        {
          loDeviceUpload.DeviceSettings = JsonConvert.SerializeObject(ToGarvodorSettings(poDeviceUploadDto.GarvodorSettings11));
        }
      }
      else if (loDeviceUpload.DeviceTypeId.Equals((int)eCLOUD_DEVICE_TYPE.OMNIPOD))
      {
        loDeviceUpload.DeviceSettings = poDeviceUploadDto.OmnipodSettings.JsonSerialize();
      }

      return loDeviceUpload;
    }

    #endregion

    #region BasalProgram

    /// <summary>
    /// Each entry's TimeSpan is split into its Hours and Minutes components, so seconds are
    /// dropped; for example, 06:30:45 becomes Hour 6 and Minute 30. ToArray runs the lazy Select
    /// once, which fixes the entries at that moment.
    /// </summary>
    public static cBasalProgramDTO ToBasalProgramDto(cBasalProgram poBasalProgram)
    {
      var loEntries = poBasalProgram.BasalProgramEntries.Select(loEntry => new cBasalProgramEntryDTO
                                                                           {
                                                                             BasalRateUnitsPerHour = cDecimalStringInvariantConverter.ToString(loEntry.UnitsPerHour),
                                                                             Hour = loEntry.Time.Hours,
                                                                             Minute = loEntry.Time.Minutes
                                                                           });
      var loBasalProgramDto = new cBasalProgramDTO
                              {
                                BasalProgramName = poBasalProgram.BasalProgramName,
                                BasalProgramEntries = loEntries.ToArray()
                              };
      return loBasalProgramDto;
    }

    /// <summary>
    /// Rebuilds each entry as a TimeSpan with zero seconds, so Hour 6 and Minute 30 become
    /// 06:30:00. Rates are parsed with ToDecimal, with 0 passed as the second argument. A null
    /// entry array gives a program with a name but no entries.
    /// </summary>
    public static cBasalProgram FromBasalProgramDto(cBasalProgramDTO poBasalProgramDto)
    {
      var loBasalProgram = new cBasalProgram
                           {
                             BasalProgramName = poBasalProgramDto.BasalProgramName
                           };

      if (poBasalProgramDto.BasalProgramEntries != null)
      {
        foreach (var loDTO in poBasalProgramDto.BasalProgramEntries)
        {
          loBasalProgram.AddBasalProgramEntry(new cBasalProgramEntry(new TimeSpan(loDTO.Hour, loDTO.Minute, 0),
                                                                     cDecimalStringInvariantConverter.ToDecimal(loDTO.BasalRateUnitsPerHour, 0)));
        }
      }
      return loBasalProgram;
    }

    #endregion

    #region Event

    /// <summary>
    /// Converts each event with ToEventDto, so every item in the result gets its own checksum.
    /// </summary>
    public static List<cEventDTO> ToEventDtos(List<cEvent> poEventOrms)
    {
      var loEventDtos = new List<cEventDTO>();
      foreach (var loEventOrm in poEventOrms)
      {
        loEventDtos.Add(cSyncCloudDataTransporter.ToEventDto(loEventOrm));
      }
      return loEventDtos;
    }

    /// <summary>
    /// Converts each event DTO with FromEventDto, preserving order.
    /// </summary>
    public static List<cEvent> FromEventDtos(List<cEventDTO> poEventDtos)
    {
      var loEvents = new List<cEvent>();
      foreach (var loEventDto in poEventDtos)
      {
        loEvents.Add(cSyncCloudDataTransporter.FromEventDto(loEventDto));
      }
      return loEvents;
    }

    /// <summary>
    /// Converts both event timestamps to epoch ticks and copies every other field as it is. The
    /// CRC32 checksum is filled in last.
    /// </summary>
    public static cEventDTO ToEventDto(cEvent poEventOrm)
    {
      var loEventDto = new cEventDTO
                       {
                         BgValueType = poEventOrm.BgValueType,
                         Deleted = poEventOrm.Deleted,
                         EventDateTime = cDateTimeService.ConvertToInstant(poEventOrm.EventDateTimeUTC).ToUnixTimeTicks(),
                         EventId = poEventOrm.EventId,
                         EventSourceIsManualEntry = poEventOrm.EventSourceIsManualEntry,
                         EventTypeId = poEventOrm.EventTypeId,
                         InformationFromDevice = poEventOrm.InformationFromDevice,
                         LastEditTimeStamp = cDateTimeService.ConvertToInstant(poEventOrm.LastEditTimeStampUTC).ToUnixTimeTicks(),
                         Marker = poEventOrm.Marker,
                         PatientId = poEventOrm.PatientId,
                         UserComment = poEventOrm.UserComment,
                         Value = poEventOrm.Value,
                         IndexOnDevice = poEventOrm.IndexOnDevice,
                         DeviceId = poEventOrm.DeviceId,
                         IsRunning = poEventOrm.IsRunning,
                         NotForIOB = poEventOrm.NotForIOB,
                       };
      // This must remain the final assignment, because any change made to the DTO after this point
      // would not be reflected in CRC32Checksum.
      loEventDto.CRC32Checksum = loEventDto.CalculateCRC32checksum();
      return loEventDto;
    }

    /// <summary>
    /// The inverse of ToEventDto. CRC32Checksum is neither read nor checked here, and both tick
    /// values become UTC DateTimes.
    /// </summary>
    public static cEvent FromEventDto(cEventDTO poEventDto)
    {
      var loEvent = new cEvent
                    {
                      BgValueType = poEventDto.BgValueType,
                      Deleted = poEventDto.Deleted,
                      EventDateTimeUTC = cDateTimeService.ConvertToDateTimeUTC(poEventDto.EventDateTime),
                      EventId = poEventDto.EventId,
                      EventSourceIsManualEntry = poEventDto.EventSourceIsManualEntry,
                      EventTypeId = poEventDto.EventTypeId,
                      InformationFromDevice = poEventDto.InformationFromDevice,
                      LastEditTimeStampUTC = cDateTimeService.ConvertToDateTimeUTC(poEventDto.LastEditTimeStamp),
                      Marker = poEventDto.Marker,
                      PatientId = poEventDto.PatientId,
                      UserComment = poEventDto.UserComment,
                      Value = poEventDto.Value,
                      IndexOnDevice = poEventDto.IndexOnDevice,
                      DeviceId = poEventDto.DeviceId,
                      IsRunning = poEventDto.IsRunning,
                      NotForIOB = poEventDto.NotForIOB
                    };
      return loEvent;
    }

    #endregion

    /// <summary>
    /// LastEditTimeStamp is sent as a DateTime rather than as epoch ticks, and a missing value
    /// becomes DateTime.MinValue itself, without the seven-day offset used for the patient sync
    /// timestamps.
    /// </summary>
    public static cValrolinDistributorDTO ToDistributorDto(cDistributor poOrm)
    {
      var loDistributorDto =
        new cValrolinDistributorDTO
        {
          Id = poOrm.Id,
          Address = poOrm.Address,
          Contact = poOrm.Contact,
          Country = poOrm.Country,
          Email1 = poOrm.Email1,
          Email2 = poOrm.Email2,
          Fax = poOrm.Fax,
          Name1 = poOrm.Name1,
          Phone1 = poOrm.Phone1,
          Phone2 = poOrm.Phone2,
          LastEditTimeStamp = poOrm.LastEditTimeStamp.GetValueOrDefault(DateTime.MinValue),
          Name2 = poOrm.Name2
        };
      return loDistributorDto;
    }

    /// <summary>
    /// Collects the month part of every changed file name that belongs to this patient. Both the id
    /// and the names are lowercased, so matching ignores case and results are lowercase. The prefix
    /// "id_" is removed and then every remaining underscore, so a name of the form id + "_x_y"
    /// yields "xy". FilesWithChanges must not be null.
    /// </summary>
    public static List<string> ExtractChangedMonths(Guid poPatientId, cSyncSessionDTO loSyncSession)
    {
      List<String> loChangedMonthList = new List<String>();
      var loPatientIdString = poPatientId.ToString().ToLower();

      foreach (var loFilenameWithchanges in loSyncSession.FilesWithChanges)
      {
        var loFilenameWithchangesTemp = loFilenameWithchanges.ToLower();

        if (loFilenameWithchangesTemp.ToLower().StartsWith(loPatientIdString))
        {
          // Replace removes every occurrence of the id followed by an underscore, and then every
          // underscore anywhere else in the name, not just the leading prefix.
          var loMonthString = loFilenameWithchangesTemp.Replace(loPatientIdString + "_", String.Empty).Replace("_", String.Empty);
          loChangedMonthList.Add(loMonthString);
        }
      }
      return loChangedMonthList;
    }
    /// <summary>
    /// The inverse of ToDistributorDto. The DTO's Country fills both Country and CountryIsoAlpha2.
    /// LastEditTimeStamp is copied as it is, so a DateTime.MinValue sent for a missing value comes
    /// back as that value rather than as null.
    /// </summary>
    public static cDistributor FromDistributorDto(cValrolinDistributorDTO poDto)
    {
      var loDistributor =
        new cDistributor
        {
          Id = poDto.Id,
          Address = poDto.Address,
          Contact = poDto.Contact,
          Country = poDto.Country,
          CountryIsoAlpha2 = poDto.Country,
          Email1 = poDto.Email1,
          Email2 = poDto.Email2,
          Fax = poDto.Fax,
          Name1 = poDto.Name1,
          Name2 = poDto.Name2,
          Phone1 = poDto.Phone1,
          Phone2 = poDto.Phone2,
          LastEditTimeStamp = poDto.LastEditTimeStamp,
        };
      return loDistributor;
    }
  }

}
