#region NameSpaces

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Storage.ORM;

#endregion NameSpaces

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
	/// <summary>
	/// Repository for the bolus calculator suggestions of patients
	/// </summary>
	public class cPatientBolusCalcSuggestionsRepository : cRepository<cPatientBolusCalcSuggestions, int>
	{
		#region Methods

		/// <summary>
		/// Call base class constructor
		/// </summary>
		public cPatientBolusCalcSuggestionsRepository( iStorageService poService ) : base( poService.GetAsyncConnectionHealthAsync() )
		{
		}

		/// <summary>
		/// Delete all suggestions of a patient
		/// </summary>
		public async Task<int> DeleteByPatientId( Guid poPatientId )
		{
			// The table name comes from the entity mapping. The patient id is bound as its string
			// form. Returns the number of deleted rows.
			string lcCommand = "DELETE FROM \"" + soMapping.TableName + "\" WHERE \"PatientId\" = ?";
			return await ExecuteAsync( lcCommand, poPatientId.ToString() );
		}

		/// <summary>
		/// Get all suggestions of a patient
		/// </summary>
		public async Task<List<cPatientBolusCalcSuggestions>> GetByPatientId( Guid poPatientId )
		{
			return await GetByFilter( loEntity =>
				loEntity.PatientId == poPatientId );
		}

		#endregion Methods
	}
}
