namespace com.ralletro.sw.elmelin.app.Code
{
    /// <summary>
    /// Pairs the text shown in the dropdown list with the value shown once selected.
    /// </summary>
    public class ComboItem
    {
        #region Public Properties

        /// <summary>
        /// The value this combo item should
        /// display when selected.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// The text this combo item should
        /// display while it is in the dropdown.
        /// </summary>
        public string Name { get; set; }

        #endregion
    }
}
