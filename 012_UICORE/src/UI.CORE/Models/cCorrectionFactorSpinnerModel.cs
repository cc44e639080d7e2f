using System;
using Valrolin.altevo.Apps.Resources.Constants;
using Valrolin.altevo.Apps.Services.Storage.ORM;
using Valrolin.altevo.Apps.Services.UIService.Entities;
using Valrolin.altevo.Apps.Resources.AppLanguage;


namespace Valrolin.altevo.Apps.UI.Core.Models
{
	public class cCorrectionFactorSpinnerModel : cBGSpinnerModel
	{
		public cCorrectionFactorSpinnerModel(Decimal? pdBGinMgDl, cSettings poSettings)
			: base(pdBGinMgDl, poSettings)
		{
		}
        #region override
        public override string DisplayName
        {
            get
            {
                if(!Value.HasValue || string.IsNullOrWhiteSpace(base.DisplayName))
                {
                    return AltevoTranslation.UI_NotSet;
                }
                else
                {
                    return base.DisplayName + AltevoTranslation.UI_CFUnitWithSlash;
                }
            }
        }
        #endregion
    }
}
