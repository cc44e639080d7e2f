/*
 * Stores and queries cEvent rows for one patient at a time through the inherited SQLite
 * repository, which is built on the connection that the storage service returns. Most reads skip
 * rows whose Deleted flag is set. Deleting a collection does not remove rows: it sets Deleted and
 * saves each event through Update, which also stamps LastEditTimeStampUTC. One doublet expression
 * decides when two events describe the same thing. It runs as a SQL filter during checked inserts
 * and existence checks, and is compiled to an in-memory test when running events are pruned after
 * an import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using SQLite;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cEventRepository : cRepository<cEvent, Guid>
    {
        public cEventRepository(
            iStorageService poService)
            : base(poService.GetAsyncConnectionHealthAsync())
        {
        }

        /// <summary>
        /// Hides the base Update with new, so the edit stamp is set only when the call is made
        /// through a cEventRepository reference. A call through a base-typed reference skips the
        /// stamp.
        /// </summary>
        public new Task<int> Update(cEvent poEvent)
        {
            poEvent.LastEditTimeStampUTC = DateTime.UtcNow;
            return base.Update(poEvent);
        }

        public new Task<int> InsertOrUpdate(cEvent poEvent)
        {
            poEvent.LastEditTimeStampUTC = DateTime.UtcNow;
            return base.InsertOrUpdate(poEvent);
        }
        
        public Task<List<cEvent>> GetByPatientId(
            Guid poPatientId)
        {
            return Get(loEntry => loEntry.PatientId == poPatientId && !loEntry.Deleted);
        }

        public Task<List<cEvent>> GetRunningEvents(
            Guid poPatientId)
        {
            return Get(loEntry => loEntry.PatientId == poPatientId && !loEntry.Deleted && loEntry.IsRunning);
        }


        /// <summary>
        /// Loads the patient's stored running events and soft-deletes each one that has no doublet
        /// in the imported set. The Where is lazy, so ContainsDoublet runs while Delete enumerates
        /// it.
        /// </summary>
        public async Task<int> DeleteRunningEvents(
            Guid poPatientId,
            IEnumerable<cEvent> poImportedRunningEvents)
        {
            var loDBRunningEvents = await GetRunningEvents(poPatientId);
            var loRunningEventsToDelete = loDBRunningEvents.Where(loEvent => !ContainsDoublet(loEvent, poImportedRunningEvents));

            return await Delete(loRunningEventsToDelete);
        }
        

        public Task<cEvent> GetLastByPatientIdAndType(
            Guid poPatientId,
            Expression<Func<cEvent, bool>> poWhere,
            params int[] paEventTypeIDs)
        {
            // Orders by EventDateTimeUTC, so the newest matching event is returned.
            return GetLastByPatientIdAndType(poPatientId, poWhere, loEvent => loEvent.EventDateTimeUTC, paEventTypeIDs);
        }


        public async Task<cEvent> GetLastByPatientIdAndType<T>(
            Guid poPatientId,
            Expression<Func<cEvent, bool>> poWhere,
            Expression<Func<cEvent, T>> poOrderBy,
            params int[] paEventTypeIDs)
        {
            var loAsyncTable = await TableAsync();

            AsyncTableQuery<cEvent> loQuery = loAsyncTable.Where(loEvent =>
                loEvent.PatientId == poPatientId &&
                !loEvent.Deleted);

            // Keeps only events whose type is one of the given IDs. A null poWhere adds no extra
            // condition, and the result is null when nothing matches.
            loQuery = loQuery.Where(loEvent => paEventTypeIDs.Contains(loEvent.EventTypeId));
            if (poWhere != null)
                loQuery = loQuery.Where(poWhere);

            return await loQuery
                .OrderByDescending(poOrderBy)
                .FirstOrDefaultAsync();
        }


        public Task<List<cEvent>> GetByInterval(
            DateTime pdtFrom,
            DateTime pdtTo,
            Guid poPatientId,
            params Expression<Func<cEvent, bool>>[] paWhere)
        {
            // The cast forces the IEnumerable overload. Without it, the array argument would bind
            // back to this same params method and recurse.
            return GetByInterval(pdtFrom, pdtTo, poPatientId, (IEnumerable<Expression<Func<cEvent, bool>>>)paWhere);
        }


        public async Task<List<cEvent>> GetByInterval(DateTime pdtFrom, DateTime pdtTo, Guid poPatientId, IEnumerable<Expression<Func<cEvent, bool>>> poWhereList)
        {
            // Kind Local or Unspecified values are converted to UTC so they can be compared with
            // EventDateTimeUTC. The interval is half-open: for a range from one midnight to the
            // next, an event at the first midnight is included and one at the second is not.
            var ldtFrom = pdtFrom.ToUniversalTime();
            var ldtTo = pdtTo.ToUniversalTime();

            var loAsyncTable = await TableAsync();

            var loQuery = loAsyncTable
                .Where(loEvent => loEvent.PatientId == poPatientId
                                  && loEvent.EventDateTimeUTC >= ldtFrom
                                  && loEvent.EventDateTimeUTC < ldtTo && !loEvent.Deleted);

            // Each extra expression is ANDed onto the base filter. Results come back newest first.
            foreach (var loWhere in poWhereList)
            {
                loQuery = loQuery.Where(loWhere);
            }

            return await loQuery.OrderByDescending(loEvent => loEvent.EventDateTimeUTC).ToListAsync();
        }


        /// <summary>
        /// Soft delete that returns the summed row counts of the updates. Each event is also
        /// restamped with the current UTC time by Update.
        /// </summary>
        public async Task<int> Delete(IEnumerable<cEvent> poEvents)
        {
            var liResult = 0;

            foreach (var loEvent in poEvents)
            {
                loEvent.Deleted = true;

                liResult += await Update(loEvent);
            }

            return liResult;
        }


        public async Task<int> DeletePhysically(
            cEvent poEvent)
        {
            // A single cEvent is passed, so this binds to an inherited overload rather than to the
            // soft-delete Delete(IEnumerable<cEvent>) above.
            return await Delete(poEvent);
        }


        public Task<int> DeleteByPatientId(
            Guid poPatientId)
        {
            // Physically removes every row of the patient, soft-deleted ones included. The patient
            // ID is bound as its string form.
            string lsSQL = String.Format(
                "DELETE FROM \"{0}\" " +
                "WHERE \"PatientId\" = ?",
                soMapping.TableName);

            return ExecuteAsync(lsSQL, poPatientId.ToString());
        }


        /// <summary>
        /// True for an empty input. Returns false at the first event that has no stored doublet
        /// with the same IsRunning value. Soft-deleted rows count as matches.
        /// </summary>
        public async Task<bool> AllAlreadyExistInDB(IEnumerable<cEvent> poEvents)
        {
            AsyncTableQuery<cEvent> loQuery = await TableAsync();

            foreach (var loEvent in poEvents)
            {
                int liCount = await loQuery
                    .Where(loE => loE.IsRunning == loEvent.IsRunning)
                    .Where(GetIsDoubletExpression(loEvent))
                    .CountAsync();

                if (liCount == 0)
                {
                    return false;
                }
            }

            return true;
        }


        public Task<int> Insert(
            cEvent poEventORM,
            bool pbCheckDoublets = false,
            bool pbUpdateLastEditTimeStamp = true)
        {
            // This local function shadows the method name, so the parameterless Insert() call
            // below binds to it.
            async Task<int> Insert()
            {
                // Doublets are searched among all rows, deleted ones included.
                if (pbCheckDoublets)
                {
                    var loQuery = await base.TableAsync();
                    
                    var loDoublets = await loQuery
                        .Where(GetIsDoubletExpression(poEventORM))
                        .ToListAsync();

                    // On the path that keeps the caller's timestamp, a stored doublet edited later
                    // than the incoming event wins and nothing is inserted.
                    if (!pbUpdateLastEditTimeStamp && loDoublets.Any(loEvent => loEvent.LastEditTimeStampUTC > poEventORM.LastEditTimeStampUTC))
                    {
                        // event already imported
                        return 0;
                    }

                    // When the stamp is refreshed, every doublet is replaced. Otherwise only
                    // non-deleted doublets are replaced, and only if they are older, or equally
                    // old but still running while the incoming one is finished. Example: a stored
                    // running event and an incoming finished event with the same stamp means the
                    // stored one is soft-deleted and the incoming one is inserted.
                    var loDoubletsToDelete = loDoublets.Where(
                        loEvent => pbUpdateLastEditTimeStamp || (!loEvent.Deleted &&
                                                                 (loEvent.LastEditTimeStampUTC < poEventORM.LastEditTimeStampUTC ||
                                                                  (loEvent.LastEditTimeStampUTC ==
                                                                   poEventORM.LastEditTimeStampUTC && loEvent.IsRunning &&
                                                                   !poEventORM.IsRunning))));

                    await Delete(loDoubletsToDelete);
                }

                if (pbUpdateLastEditTimeStamp)
                {
                    poEventORM.LastEditTimeStampUTC = DateTime.UtcNow;
                }

                return await base
                    .Insert(poEventORM);
            }

            return Insert();            
        }


        private Expression<Func<cEvent, bool>> GetIsDoubletExpression(cEvent poEvent)
        {
            // Same patient and event type, plus one of three conditions. The first is the same
            // device and the same nonzero device index. The second is both values empty, the same
            // InformationFromDevice and the same event time. The third is equal non-empty values
            // and the same event time. A null and an empty Value are treated alike.
            return loEvent => loEvent.PatientId == poEvent.PatientId
                              && loEvent.EventTypeId == poEvent.EventTypeId
                              && ((loEvent.IndexOnDevice != null && loEvent.IndexOnDevice != 0 && loEvent.IndexOnDevice == poEvent.IndexOnDevice && loEvent.DeviceId == poEvent.DeviceId)
                                  || ((loEvent.Value == null || loEvent.Value == "") &&
                                      (poEvent.Value == null || poEvent.Value == "") &&
                                      (loEvent.InformationFromDevice == poEvent.InformationFromDevice) &&
                                      loEvent.EventDateTimeUTC == poEvent.EventDateTimeUTC)
                                  || ((loEvent.Value != null && loEvent.Value != "" && poEvent.Value != null &&
                                       poEvent.Value != "") &&
                                      loEvent.Value == poEvent.Value &&
                                      loEvent.EventDateTimeUTC == poEvent.EventDateTimeUTC));
        }

        private bool ContainsDoublet(cEvent poEvent, IEnumerable<cEvent> poEventList)
        {
            // The expression is compiled once per stored event, then tested against every imported
            // event.
            var loIsDoubletFunc = GetIsDoubletExpression(poEvent).Compile();
            return poEventList.Any(loEvent => loIsDoubletFunc(loEvent));
        }


        public async Task<List<cEvent>> GetAllSinceDateByPatientId(
            Guid poPatientId,
            DateTime poDate)
        {
            // Deleted rows are included, so soft deletions made after poDate are returned too. An
            // edit stamp exactly equal to poDate is excluded.
            return await Get(loEntry => loEntry.PatientId == poPatientId && loEntry.LastEditTimeStampUTC > poDate);
        }


        public Task<int> DeleteEventsForMonth(
            Guid poPatientId,
            int piYear,
            int piMonth)
        {
            // The month is bounded in UTC, and AddMonths rolls month 12 over into January of the
            // next year. Rows are removed physically, not soft-deleted.
            DateTime ldtFrom = new DateTime(piYear, piMonth, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime ldtTo = ldtFrom.AddMonths(1);
            string sql = "DELETE FROM EVENT WHERE PatientId = ? AND EventDateTime >= ? AND EventDateTime < ?";
            return ExecuteAsync(sql, poPatientId, ldtFrom, ldtTo);
        }


        public Task<int> DeleteEventsForMonth(
            Guid poPatientId,
            DateTime pdtEvent)
        {
            // Year and month are taken from pdtEvent as given, without converting to UTC.
            return DeleteEventsForMonth(poPatientId, pdtEvent.Year, pdtEvent.Month);
        }

        public async Task<DateTime?> GetOldestEventDateTimeUTC(
            Guid poPatientId)
        {
            List<cEvent> loOldestMeasurements = await Get(
                loEntry => loEntry.PatientId == poPatientId && !loEntry.Deleted,
                loEntry => loEntry.EventDateTimeUTC,
                false,
                1);

            // Null when the patient has no non-deleted events.
            return loOldestMeasurements.Select(loEvent => (DateTime?)loEvent.EventDateTimeUTC).FirstOrDefault();
        }
        
    }
}
