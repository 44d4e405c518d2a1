/*
 * Base class for single-value form fields, where subclasses supply the value and label. Validation
 * fails only when the field is required and its value is null or empty, and the failure message is
 * built from the field's label.
 */
#region

using com.ralletro.sw.elmelin.app.Extentions;

#endregion

namespace com.ralletro.sw.elmelin.app.UserControls.SingleDataItems
{
    public class DataItem : QuateVoUserControl
    {
        #region properties

        public bool IsDirty { get;  set; }
        public virtual string DataValue { get; set; }
        public virtual string DataLabel { get; set; }
        public virtual bool Required { get; set; }
        public virtual long RefId { get;  set; }

        #endregion

        #region methods

        public virtual bool Validate(out string validationMessage)
        {
            var result = true;

            validationMessage = string.Empty;

            if (Required && string.IsNullOrEmpty(DataValue))
            {
                result = false;
                // The localised text is used as the format string, with DataLabel as its single
                // argument.
                validationMessage = string.Format(this.GetLocalisedText("QuateVoForm_Required_Message"),DataLabel);
            }

            return result;
        }

        #endregion
    }
}
