/*
 * Spinner entry for a correction factor. It reuses the blood glucose text of cBGSpinnerModel and
 * appends the translated per-unit suffix.
 */
using System;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.Resources.AppLanguage;


namespace Valrolin.mylife.Apps.UI.Core.Models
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
                // Either check falls back to the not-set text, so the suffix is only ever added to
                // a real value.
                if(!Value.HasValue || string.IsNullOrWhiteSpace(base.DisplayName))
                {
                    return MylifeTranslation.UI_NotSet;
                }
                else
                {
                    // The suffix is joined without a space, directly after the base text's unit.
                    return base.DisplayName + MylifeTranslation.UI_CFUnitWithSlash;
                }
            }
        }
        #endregion
    }
}
