/*
 * Holds what a sync session reports: the server time, the names of files with changes, and an
 * Int16 access value, all as optional data members.
 */
using System;
using System.Runtime.Serialization;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO
{
  [DataContract]
  public class cSyncSessionDTO : cDataTransferObjectBase
  {
    [DataMember(Name = "ServerTime")]
    public DateTime ServerTime { get; set; }

    [DataMember(Name = "FilesWithChanges")]
    public String[] FilesWithChanges { get; set; }

    [DataMember(Name = "Access")]
    public Int16 Access { get; set; }
  }
}
