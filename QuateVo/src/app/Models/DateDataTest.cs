using System;


namespace com.ralletro.sw.elmelin.app.Models
{
    public class DateDataTest : AssetTest
    {
        #region Public Properties

        /// <summary>
        /// Which test type this is
        /// </summary>
        public override com.ralletro.sw.elmelin.app.Constants.TestTypes TestType
        {
            get
            {
                return com.ralletro.sw.elmelin.app.Constants.TestTypes.Date;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Populates the appropriate properties of this object from the database
        /// </summary>
        protected override Boolean PopulateTest()
        {
            return true;
        }

        #endregion
    }
}
