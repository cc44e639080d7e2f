/*
 * Pairs a date with a decimal value for a per-day statistic; both properties go through the base
 * class's SetProperty, also during construction.
 */
using System;
using Valrolin.mylife.Apps.UI.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Core.Models
{
	public class cDayStatisticModel : cViewModelBase
	{
		private DateTime mdtDate;
		private decimal mtValue;

		public cDayStatisticModel(DateTime pdtDateTime, decimal ptValue)
		{
			this.Date = pdtDateTime;
			this.Value = ptValue;
		}

		public DateTime Date
		{
			get { return mdtDate; }
			set { SetProperty(ref mdtDate, value); }
		}

		public decimal Value
		{
			get { return mtValue; }
			set { SetProperty(ref mtValue, value); }
		}
	}
}
