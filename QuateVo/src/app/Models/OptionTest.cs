/*
 * Models an option-group test whose possible answers are loaded from the database, each with a
 * traffic-light compliance value. PopulateTest loads the options for TestId, and
 * CalculateCompliance later matches the recorded ResultText against them, so population must run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.app.Constants;

namespace com.ralletro.sw.elmelin.app.Models
{
    public class OptionTest : AssetTest
    {

        #region Properties
        public override TestTypes TestType
        {
            get
            {
                return TestTypes.OptionGroup;
            }
        }

        public List<Option> Options { get; set; }
        #endregion

        #region Population methods

        protected override bool PopulateTest()
        {
            bool retVal = false;

            Option option;
            using (IDataReader dr = DBContext.GetOptionGroupTest(this.TestId))
            {
                // Options is replaced on every call, so repeated population does not add to the
                // options from an earlier read.
                Options = new List<Option>();
                while (dr.Read())
                {
                    option = new Option();
                    option.Text = DataAccessBase.DataString(dr["comment"]);
                    // Status matching is exact and case-sensitive; any other text, including
                    // lower-case "red", gives NONE.
                    switch (DataAccessBase.DataString(dr["status"]))
                    { 
                        case "Red" :
                            option.ResultCompliance = app.Constants.TrafficLight.RED;
                            break;
                        case "Amber":
                            option.ResultCompliance = app.Constants.TrafficLight.AMBER;
                            break;
                        case "Green" :
                            option.ResultCompliance = app.Constants.TrafficLight.GREEN;
                            break;
                        default:
                            option.ResultCompliance = app.Constants.TrafficLight.NONE;
                            break;
                    }
                    Options.Add(option);
                    // The result is true only when at least one option row was read; no rows
                    // leaves Options empty and returns false.
                    retVal = true;
                }
                dr.Close();
            }

            return retVal;
        }
        #endregion

        #region Calculations
        protected override TrafficLight CalculateCompliance()
        {
            TrafficLight result = TrafficLight.NONE;

            // A test that cannot be completed is always RED, whatever ResultText holds.
            if (!CannotComplete)
            {
                foreach (Option option in Options)
                {
                    // The first option whose Text equals ResultText exactly wins, and with no
                    // match the result stays NONE. For example, options Yes/GREEN and No/RED with
                    // ResultText "No" give RED.
                    if (option.Text == this.ResultText)
                    {
                        result = option.ResultCompliance;
                        break;
                    }
                }
            }
            else
                result = TrafficLight.RED;

            return result;
        }

        #region Option Class

        public class Option
        {
            public TrafficLight ResultCompliance { get; set; }
            public String Text { get; set; }
        }
        #endregion
        #endregion
    }
}
