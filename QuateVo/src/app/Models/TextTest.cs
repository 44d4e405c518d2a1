using System;
using System.Data;

using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.app.Models
{
    public class TextTest : AssetTest
    {
        #region Public Properties

        /// <summary>
        /// Identifies what this test is
        /// </summary>
        public override com.ralletro.sw.elmelin.app.Constants.TestTypes TestType
        {
            get
            {
                return com.ralletro.sw.elmelin.app.Constants.TestTypes.Text;
            }
        }

        /// <summary>
        /// The minimum length of the input
        /// </summary>
        public int MinLength { get; set; }

        /// <summary>
        /// The maximum length of the input
        /// </summary>
        public int MaxLength { get; set; }

        /// <summary>
        /// A regex pattern to match input onto
        /// </summary>
        public string InputFormatRegexPattern { get; set; }

        /// <summary>
        /// A brief description of the regex pattern
        /// </summary>
        public string InputFormatDescription { get; set; }

        /// <summary>
        /// The recorded data content for this test date
        /// </summary>
        public string Content { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Populates the appropriate properties of this object from the database
        /// </summary>
        protected override Boolean PopulateTest()
        {
            Boolean retValue = false;

            using (IDataReader r = DBContext.GetTextTest(this.TestId))
            {
                if (r.Read())
                {
                    this.MinLength = DataAccessBase.DataInt32(r["minLength"]);
                    this.MaxLength = DataAccessBase.DataInt32(r["maxLength"]);
                    this.InputFormatRegexPattern = DataAccessBase.DataString(r["regexExpression"]);
                    this.InputFormatDescription = DataAccessBase.DataString(r["regexDescription"]);
                    this.Content = DataAccessBase.DataString(r["content"]);

                    retValue = true;
                }

                r.Close();
            }

            return retValue;
        }

        #endregion
    }
}
