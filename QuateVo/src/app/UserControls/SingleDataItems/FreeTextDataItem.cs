using System;
using System.Text.RegularExpressions;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.app.Constants;

namespace com.ralletro.sw.elmelin.app.UserControls.SingleDataItems
{
    /// <summary>
    /// Data Item that captures text data.
    /// MaxLength is used to denote the maximum length of the field. 
    /// Also has the option of verifying the field with the ValidationType property
    /// </summary>
    public partial class FreeTextDataItem : DataItem
    {
        /// <summary>
        /// Chooses which check Validate applies to a non-empty value; None skips the extra checks.
        /// </summary>
        public enum ValidationType
        {
            None,
            Number,
            Date,
            Length
        }

        /// <summary>
        /// Day, month and four-digit year, each separator one of '-', ' ', '/' or '.'; e.g.
        /// 5/03/2024 matches but 31/02/2024 also matches, since only the shape is checked, not
        /// whether the day exists.
        /// </summary>
        private const string REGEX_DATE = @"^([1-9]|0[1-9]|[12][0-9]|3[01])[- /.]([1-9]|0[1-9]|1[012])[- /.][0-9]{4}$";
        /// <summary>
        /// Unsigned digits with an optional decimal part; "12." and "12.5" pass, while "-1", ".5"
        /// and "1,000" fail.
        /// </summary>
        private const string REGEX_NUMBER = @"^[0-9]+(\.[0-9]*)?$";

        public FreeTextDataItem()
            : base()
        {
            InitializeComponent();
            SetupScreen();
        }

        public override string DataLabel
        {
            get { return lblText.Text; }
            set { this.lblText.Text = value; }
         
        }

        public override string DataValue
        {
            get { return txtValue.Text; }
            set { this.txtValue.Text = value; }
        }

        public int MaxLength
        {
            get;
            set;
        }

        public ValidationType Validation
        {
            get;
            set;
        }
               
        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            // Any edit, including one made by setting DataValue in code, marks the item dirty.
            this.IsDirty = true;
        }

        /// <summary>
        /// Validate the item and if validation fails, the user will be informed 
        /// </summary>
        /// <param name="validationMessage"> Error message if there is one</param>
        /// <returns>bool - true -> validation passed, false -> validation failed </returns>
        /// <exception cref="Exception">Exception</exception>
        public override bool Validate(out string validationMessage)
        {
            validationMessage = string.Empty;
            // The type-specific checks run only when base validation passes, and an empty value is
            // then accepted whatever Validation is set to.
            bool validated = base.Validate(out validationMessage);
            //Check if base validation passed
            if (validated)
            {
                //If value is null or empty dont bother doing any validation
                if(!string.IsNullOrEmpty(this.DataValue) && this.Validation != ValidationType.None)
                {
                    //Check validation type
                    if (this.Validation == ValidationType.Number)
                    {
                        validated = Regex.IsMatch(DataValue, REGEX_NUMBER);
                        if (!validated)
                        {
                            validationMessage = string.Format(this.GetLocalisedText("FreeTextDataItem_Invalid_Number"), DataLabel);
                        }
                    }
                    else if (this.Validation == ValidationType.Date)
                    {
                        validated = Regex.IsMatch(this.DataValue, REGEX_DATE);
                        if (!validated)
                        {
                            validationMessage = string.Format(this.GetLocalisedText("FreeTextDataItem_Invalid_Date"), DataLabel);
                        }
                    }
                    else if (this.Validation == ValidationType.Length)
                    {
                        // Length equal to MaxLength passes; with MaxLength left at its default of
                        // 0, any non-empty value fails.
                        if (!(this.DataValue.Length > this.MaxLength)){
                            validated = true;
                        }
                        else
                        {
                            validated = false;
                            validationMessage = string.Format(this.GetLocalisedText("FreeTextDataItem_LengthExceeded"), DataLabel, this.MaxLength);
                        }
                    }
                }
            }
            return validated;
        }

        private void SetupScreen()
        {
            this.BackColor = Colour.PaleBlue;
            this.lblText.BackColor = Colour.PaleBlue;
            this.lblDivider.BackColor = Colour.LightGrey;            
        }
    }
}
