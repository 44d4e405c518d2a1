/*
 * Represents a numeric asset test. PopulateTest loads its settings from one database row, and the
 * compliance overrides grade ResultNumber against four bounds. The row gives the number of
 * readings needed and the aggregate that combines them. It also says whether individual readings
 * are saved to notes, and supplies the bounds, decimal places and probe details. MultiValues is
 * replaced with an empty list on every load, ready to collect readings one at a time. When
 * CannotComplete is set, compliance is RED and its display text is empty rather than computed.
 */
using System.Collections.Generic;
using System.Data;
using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.app;

namespace com.ralletro.sw.elmelin.app.Models
{
    public class NumberTest : AssetTest
    {
        public override Constants.TestTypes TestType
        {
            get
            {
                return Constants.TestTypes.Number;
            }
        }

        /// <summary>
        /// Number of results needed before calculating aggregate
        /// </summary>
        public int NumResults
        {
            get;
            set;
        }

        public Constants.AggregateFunctions AggregateFunction
        {
            get;
            set;
        }

        public bool SaveResultsToNotes
        {
            get;
            set;
        }

        /// <summary>
        /// Both Compliance calls receive the four bounds in the order OuterMin, InnerMin, InnerMax,
        /// OuterMax, so any new bound handling must keep that argument order.
        /// </summary>
        public double OuterMin
        {
            get;
            set;
        }

        public double InnerMin
        {
            get;
            set;
        }
        public double InnerMax
        {
            get;
            set;
        }

        public double OuterMax
        {
            get;
            set;
        }

        public int DecimalPlaces
        {
            get;
            set;
        }

        public int ProbeDurationInSeconds
        {
            get;
            set;
        }

        public string ProbeType
        {
            get;
            set;
        }

        /// <summary>
        /// Variable to hold results as they are being returned one at a time
        /// </summary>
        public List<double> MultiValues
        {
            get;
            set;
        }

        /// <summary>
        /// A test marked CannotComplete is graded RED without looking at ResultNumber or the
        /// bounds; otherwise grading is left entirely to Compliance.
        /// </summary>
        protected override Constants.TrafficLight CalculateCompliance()
        {
            if (!CannotComplete)
            {
                return Compliance.CalculateCompliance(ResultNumber, OuterMin, InnerMin, InnerMax, OuterMax);
            }
            else
            {
                return Constants.TrafficLight.RED;
            }
        }

        /// <summary>
        /// Mirrors CalculateCompliance: the same bounds go to Compliance for the display text, and
        /// an incomplete test shows an empty string rather than a grade.
        /// </summary>
        protected override string CalculateComplianceDisplay()
        {
            if (!CannotComplete)
            {
                return Compliance.CalculateComplianceDisplay(ResultNumber, OuterMin, InnerMin, InnerMax, OuterMax);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns true only if the reader yields a row. With no row, every setting keeps whatever
        /// value it held before, though MultiValues has still been reset to a fresh empty list.
        /// </summary>
        protected override bool PopulateTest()
        {
            bool bRetVal = false;

            this.MultiValues = new List<double>();

            using (IDataReader rdrNumberTest = DBContext.GetNumberTest(TestId))
            {
                if (rdrNumberTest.Read())
                {
                    this.NumResults = DataAccessBase.DataInt32(rdrNumberTest["numResults"], 1);
                    // Maps the stored option text to an aggregate, e.g. "Highest" becomes Max and
                    // "Sum" becomes Sum. Any text other than the four handled cases falls to
                    // default and leaves AggregateFunction at its previous value.
                    switch (DataAccessBase.DataString(rdrNumberTest["testResultOption"], "Average"))
                    {
                        case "Highest":
                            this.AggregateFunction = Constants.AggregateFunctions.Max;
                            break;

                        case "Lowest":
                            this.AggregateFunction = Constants.AggregateFunctions.Min;
                            break;

                        case "Sum":
                            this.AggregateFunction = Constants.AggregateFunctions.Sum;
                            break;

                        case "Average":
                            this.AggregateFunction = Constants.AggregateFunctions.Avg;
                            break;

                        default:
                            break;
                    }
                    this.SaveResultsToNotes = DataAccessBase.DataBoolean(rdrNumberTest["individualResults"], false);
                    this.OuterMin = DataAccessBase.DataDouble(rdrNumberTest["outerMin"]);
                    // The columns midMin and midMax supply the inner bounds.
                    this.InnerMin = DataAccessBase.DataDouble(rdrNumberTest["midMin"]);
                    this.InnerMax = DataAccessBase.DataDouble(rdrNumberTest["midMax"]);
                    this.OuterMax = DataAccessBase.DataDouble(rdrNumberTest["outerMax"]);
                    this.ProbeType = DataAccessBase.DataString(rdrNumberTest["probeType"]);
                    this.DecimalPlaces = DataAccessBase.DataInt32(rdrNumberTest["decimalPlaces"]);
                    this.ProbeDurationInSeconds = DataAccessBase.DataInt32(rdrNumberTest["probeDurationInSeconds"]);

                    bRetVal = true;
                }
                rdrNumberTest.Close();
            }

            return bRetVal;
        }
    }
}
