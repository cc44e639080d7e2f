namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    using Valrolin.mylife.Apps.Services.Common.Converters;
    using Valrolin.mylife.Apps.UI.Core.Models;
    using System;
    using System.Threading.Tasks;
    using Valrolin.mylife.Apps.Resources.AppLanguage;
    using Valrolin.mylife.Apps.Resources.Constants;
    using Valrolin.mylife.Apps.UI.Converters;
    using MvvmCross.Core.ViewModels;

    /// <summary>
    /// Implementation details for cInfoBolusCalculatorViewModel
    /// </summary>
    public class cInfoBolusCalculatorViewModel : cViewModelBase
    {
        #region Private definition declaration and definition region
        /// <summary>
        /// The view model that contains the CalculatedBolusValues
        /// </summary>
        private cBolusCalculatorInfoViewParameter moCalculatedValues;

        /// <summary>
        /// The BG unit (mmol ro mg = Settings.BloodGlucoseUnit)
        /// </summary>
        private eBloodGlucoseUnit meBGUnit;

        /// <summary>
        /// The entered BG value
        /// </summary>
        private decimal? mdEnteredBGInMgDl;

        /// <summary>
        /// The BGvalue used when "calculating"
        /// </summary>
        private decimal? mdTargetBGInMGDl;

        /// <summary>
        /// The correction factor U/mg/dl
        /// </summary>
        private decimal? mdCorrectionFactor;

        /// <summary>
        /// The entered CHO
        /// </summary>
        private decimal? mdCarbohydrates;

        /// <summary>
        /// The ICRatioValue (must be converted to a string representation in the UI - example: 1:2[g Carb]). The first value is always 1 (as per specs)
        /// </summary>
        private string mdICRatio;

        /// <summary>
        /// The insulin on board (IoB)
        /// </summary>
        private decimal? mdIoB;

        /// <summary>
        /// The correction Bolus
        /// </summary>
        private decimal? mdCorrectionBolusResult;

        /// <summary>
        /// The meal bolus
        /// </summary>
        private decimal? mdMealBolusResult;

        /// <summary>
        /// The suggested bolus
        /// </summary>
        private decimal? mdSuggestedBolus;
        #endregion

        #region Field declaration and definition region
        /// <summary>
        /// The commands are lazy loaded
        /// </summary>
        private MvxCommand moToolbarBackCommand;
        #endregion

        #region Public property declaration and definition region
        /// <summary>
        /// Toolbar title text
        /// </summary>
        public string ToolbarTitle
        {
            get
            {
                return MylifeTranslation.BolusCalculationFormula;
            }
        }

        /// <summary>
        /// Gets the Blood glucose unit (mmol ro mg = Settings.BloodGlucoseUnit)
        /// </summary>
        public eBloodGlucoseUnit BGUnit
        {
            get { return meBGUnit; }
            // Unlike EnteredBGInMgDl, this and the other plain setters raise PropertyChanged on
            // every assignment, even when the value is unchanged.
            set { meBGUnit = value; RaisePropertyChanged("BGUnit"); }
        }

        /// <summary>
        /// Gets or Sets the BG value in mgDl (if enteredUnit is mmol => convert before binding)
        /// </summary>
        public decimal? EnteredBGInMgDl
        {
            get { return mdEnteredBGInMgDl; }
            set { SetProperty(ref this.mdEnteredBGInMgDl, value, "EnteredBGInMgDl"); }
        }

        /// <summary>
        /// Gets or Sets the BG value used during the calculation (converted to mgDl)
        /// </summary>
        public decimal? TargetBGInMGDl
        {
            get { return mdTargetBGInMGDl; }
            set { mdTargetBGInMGDl = value; RaisePropertyChanged("TargetBGInMGDl"); }
        }

        /// <summary>
        /// Gets or Sets the CorrectionFactor ( Unit is mg/dl/U)
        /// </summary>
        public decimal? CorrectionFactor
        {
            get { return mdCorrectionFactor; }
            set { mdCorrectionFactor = value; RaisePropertyChanged("CorrectionFactor"); }
        }

        /// <summary>
        /// Gets or Sets the Carbohydrates
        /// </summary>
        public decimal? Carbohydrates
        {
            get { return mdCarbohydrates; }
            set { mdCarbohydrates = value; RaisePropertyChanged("Carbohydrates"); }
        }

        /// <summary>
        /// Gets or Sets the I-Ratio
        /// </summary>
        public string ICRatio
        {
            get { return mdICRatio; }
            set { mdICRatio = value; RaisePropertyChanged("ICRatio"); }
        }

        /// <summary>
        /// Gets or Sets the InsulinOnBoard
        /// </summary>
        public decimal? IoB
        {
            get { return mdIoB; }
            set { mdIoB = value; RaisePropertyChanged("IoB"); }
        }

        /// <summary>
        /// Gets the correction factor unit (from settings) and converts it to a string for the UI (eg: mg/dl/U)
        /// </summary>
        public string CorrectionFactorUnit
        {
            get
            {
                // The text is rebuilt from the current Settings on every read. If the converter
                // yields "mg/dl" and the unit text is "U", the result is "mg/dl/U".
                return ((new cBGUnitToStringConverter().Convert(Settings.BloodGlucoseUnit, null, null, null)).ToString() + "/" + MylifeTranslation.UI_Unit_U);
            }
        }

        /// <summary>
        /// Gets or Sets the correctionBolus
        /// </summary>
        public decimal? CorrectionBolusResult
        {
            get { return mdCorrectionBolusResult; }
            set { mdCorrectionBolusResult = value; RaisePropertyChanged("CorrectionBolusResult"); }
        }

        /// <summary>
        /// Gets or Sets the mealbolus
        /// </summary>
        public decimal? MealBolusResult
        {
            get { return mdMealBolusResult; }
            set { mdMealBolusResult = value; RaisePropertyChanged("MealBolusResult"); }
        }

        /// <summary>
        /// Gets or Sets the Suggested Bolus 
        /// </summary>
        public decimal? SuggestedBolus
        {
            get { return mdSuggestedBolus; }
            set { mdSuggestedBolus = value; RaisePropertyChanged("SuggestedBolus"); }
        }

        /// <summary>
        /// Back button
        /// </summary>
        public MvxCommand ToolbarBackCommand
        {
            get
            {
                // The command is created on first access and then reused, so every binding
                // receives the same instance.
                this.moToolbarBackCommand = this.moToolbarBackCommand ?? new MvxCommand(BackClicked);
                return this.moToolbarBackCommand;
            }
        }
        #endregion


        #region Constructor region
        /// <summary>
        /// Initializes a new instance of the <see cref="cInfoBolusCalculatorViewModel"/> class.
        /// </summary>
        public cInfoBolusCalculatorViewModel() : base()
        {
            this.Title = MylifeTranslation.BolusCalculationFormula;
        }

        /// <summary>
        /// Backbutton clicked.
        /// </summary>
        private void BackClicked()
        {
            Close(this);
        }
        #endregion

        #region Public method region
        /// <summary>
        /// Method to initialize the Viewmodel
        /// </summary>
        public async override Task InitializeAsync()
        {
            // The base class is initialized first, before any properties are filled from the
            // parameter.
            await base.InitializeAsync();

            //Initialize the units
            BGUnit = this.Settings.BloodGlucoseUnit;
            //Bind to the UI - set properties! 

            Carbohydrates = cDecimalStringConverter.ToDecimal(moCalculatedValues.EnteredCarbohydrates);
            // The parameter carries every value as a string already expressed in mg/dl, so each
            // one is converted to decimal before binding.
            EnteredBGInMgDl = cDecimalStringConverter.ToDecimal(moCalculatedValues.EnteredBGInMgDl); ;
            TargetBGInMGDl = cDecimalStringConverter.ToDecimal(moCalculatedValues.TargetBGValueInMgPerDl);
            CorrectionFactor = cDecimalStringConverter.ToDecimal(moCalculatedValues.CorrectionFactorValueInMgPerDlPerU);
            
            // The ratio is shown with the leading 1 left out. A value of 10 becomes "10 ", then
            // the gram-carbohydrate unit, "/" and the insulin unit.
            decimal? icratio = cDecimalStringConverter.ToDecimal(moCalculatedValues.ICRatioValueInGCarbs);
            // When the value does not convert, ICRatio keeps its previous content, which is null
            // on the first load.
            if (icratio != null)
                ICRatio = (icratio.Value.ToString() + " " + MylifeTranslation.UI_Unit_gCarb + "/" + MylifeTranslation.UI_Unit_U);

            IoB = cDecimalStringConverter.ToDecimal(moCalculatedValues.IoB);
            CorrectionBolusResult = cDecimalStringConverter.ToDecimal(moCalculatedValues.CorrectionBolus);
            MealBolusResult = cDecimalStringConverter.ToDecimal(moCalculatedValues.MealBolus);
            SuggestedBolus = cDecimalStringConverter.ToDecimal(moCalculatedValues.SuggestedBolus);
            // CorrectionFactorUnit has no backing field and no setter, so nothing else tells
            // bindings to reread it. Raising it here refreshes the label once the settings are
            // available.
            RaisePropertyChanged("CorrectionFactorUnit");
        }

        /// <summary>
        /// This must run before InitializeAsync. InitializeAsync reads moCalculatedValues without a
        /// null check and throws a NullReferenceException if it is unset.
        /// </summary>
        public void Init(cBolusCalculatorInfoViewParameter poCalcValues)
        {
            moCalculatedValues = poCalcValues;
        }
        #endregion
    }

    
}
