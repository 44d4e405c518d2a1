using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;
using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.app.exceptions;
using com.ralletro.sw.elmelin.app.Constants;

namespace com.ralletro.sw.elmelin.app.Models
{
    /// <summary>
    /// Computation WorkList Item
    /// </summary>
    public class ComputationTest : AssetTest
    {
        /// <summary>
        /// Filled in RegisterDependants; an exception there leaves it null, and CanEvaluate then
        /// fails on it.
        /// </summary>
        private List<AssetTest> _dependants;
        /// <summary>
        /// Lookbehind keeps the bracket out of the match, so "[12]" yields "12" and an id can be
        /// read straight from the match.
        /// </summary>
        private const string FIELD_PLACEHOLDER_REGEX = @"(?<=\[)[^\]]+";
        /// <summary>
        /// Takes in the brackets as well, so a replace swaps "[12]" as a whole for that test's
        /// result text.
        /// </summary>
        private const string FIELD_PLACEHOLDER_REGEX_FULL = @"\[[^\]]+\]";
        /// <summary>
        /// Digits only, so a placeholder such as "[-3]" or "[a]" is rejected before Convert.ToInt64
        /// sees it.
        /// </summary>
        private const string REGEX_NUMBER = "^[0-9]+$";
        
        /// <summary>
        /// Type of test
        /// </summary>
        public override TestTypes TestType { get { return TestTypes.Computation; } }

        /// <summary>
        /// The expression to be evaluated
        /// </summary>
        public string Expression { get; set; }

        /// <summary>
        /// Out Min range
        /// </summary>
        public double OuterMin { get; set; }

        /// <summary>
        /// Inner Min Range
        /// </summary>
        public double InnerMin { get; set; }

        /// <summary>
        /// Inner max range
        /// </summary>
        public double InnerMax { get; set; }

        /// <summary>
        /// Outer max range
        /// </summary>
        public double OuterMax { get; set; }

        /// <summary>
        /// The number of decimal palaces to round to
        /// </summary>
        public int DecimalPlaces { get; set; }

        /// <summary>
        /// Handler for dependant results changed, if all dependants are complete calculate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dependant_ResultChanged(Object sender, EventArgs e)
        {
            // Fires each time any dependant changes, so the formula is worked out again on every
            // later edit once all inputs are complete.
            if (sender is AssetTest && CanEvaluate())
            {
                PerformEvaluation();
            }
        }

        /// <summary>
        /// Loads the Computation Test details from the database and registers its dependant tests
        /// </summary>
        protected override bool PopulateTest()
        {
            bool result = false;

            using (IDataReader reader = DBContext.GetComputationTest(this.TestId))
            {
                if (reader.Read())
                {
                    //populate the test specifc details
                    Expression = DataAccessBase.DataString(reader["expression"]);
                    // The database columns midMin and midMax fill the Inner bounds; the names
                    // differ between schema and model.
                    OuterMin = DataAccessBase.DataDouble(reader["outerMin"]);
                    InnerMin = DataAccessBase.DataDouble(reader["midMin"]);
                    InnerMax = DataAccessBase.DataDouble(reader["midMax"]);
                    OuterMax = DataAccessBase.DataDouble(reader["outerMax"]);
                    DecimalPlaces = DataAccessBase.DataInt32(reader["decimalPlaces"]);

                    result = true;
                }
                // Closed before RegisterDependants, which can throw, so the reader is done with
                // whatever the outcome.
                reader.Close();

                // Only a test whose row was read has an expression to register.
                if (result)
                    RegisterDependants();
            }

            return result;
        }

        /// <summary>
        /// find the tests named by the placeholders and register for their result changes
        /// </summary>
        private void RegisterDependants()
        {
            AssetTest dependant;

            // An expression with no placeholders gives an empty list, and All() over an empty list
            // is true, so any result change would not trigger it since nothing is subscribed.
            MatchCollection matchCol = Regex.Matches(Expression, FIELD_PLACEHOLDER_REGEX);
            if (ParentList != null)
            {
                _dependants = new List<AssetTest>();

                foreach (Match match in matchCol)
                {
                    // Every bracketed token must be a numeric test id that is present in
                    // ParentList, or the whole load fails.
                    if (Regex.IsMatch(match.Value, REGEX_NUMBER))
                    {
                        //find the dependant
                        dependant = ParentList.FirstOrDefault(t => t.TestId == Convert.ToInt64(match.Value));

                        //if found, add to the list and register
                        if (dependant != null)
                        {
                            _dependants.Add(dependant);
                            // A test id repeated in the expression is added and subscribed twice,
                            // so the handler runs twice for one change.
                            dependant.ResultChanged += new EventHandler(Dependant_ResultChanged);
                        }
                        else
                        {
                            throw new InvalidComputationFieldException(match.Value);
                        }
                    }
                    else
                    {
                        throw new InvalidComputationFieldException(match.Value);
                    }
                }
            }
            else
            {
                throw new MissingParentListException();
            }

            
        }

        /// <summary>
        /// Determines whether all the dependant results are complete and can therfore be evaluated
        /// </summary>
        /// <returns></returns>
        private bool CanEvaluate()
        {
            // A dependant marked cannot-complete blocks evaluation even when it is flagged as
            // completed.
            return _dependants.All(t => t.Completed && !t.CannotComplete);
        }

        /// <summary>
        /// perform evalution ans raise the results changed event
        /// </summary>
        private void PerformEvaluation()
        {
            //replace the values within the expression
            string evalPlaceholdersResult = Regex.Replace(Expression, FIELD_PLACEHOLDER_REGEX_FULL, EvalPlaceHolder);

            //perform calculation
            double evalResult = Evaluate(evalPlaceholdersResult);

            //perform rounding
            ResultNumber = Math.Round(evalResult, DecimalPlaces);

            //raise event
            Updater = this.GetType();
            // Raising Updated here lets computations that depend on this one evaluate in turn, in
            // a chain.
            OnUpdated(EventArgs.Empty);
        }

        /// <summary>
        /// Calculates the compliance rating
        /// </summary>
        /// <returns></returns>
        protected override TrafficLight CalculateCompliance()
        {
            // Cannot-complete is always RED, whatever number is held.
            return CannotComplete ? TrafficLight.RED : Compliance.CalculateCompliance(ResultNumber, OuterMin, InnerMin, InnerMax, OuterMax);
        }

        /// <summary>
        /// Calculates the compliance display
        /// </summary>
        /// <returns></returns>
        protected override string CalculateComplianceDisplay()
        {
            // Cannot-complete shows blank text rather than a banded value.
            return CannotComplete ? String.Empty : Compliance.CalculateComplianceDisplay(ResultNumber, OuterMin, InnerMin, InnerMax, OuterMax);
        }

        #region helper members
        /// <summary>
        /// Replaces a field place holder with the result of its test
        /// </summary>
        /// <param name="placeholder"></param>
        /// <returns></returns>
        private string EvalPlaceHolder(Match placeholder)
        {
            //get the numberic test id
            string testid = Regex.Match(placeholder.Value, FIELD_PLACEHOLDER_REGEX).Value;

            //return the result of that corresponding test from dependants
            return _dependants.FirstOrDefault(t => t.TestId == Convert.ToInt64(testid)).Result;
        }

        /// <summary>
        /// Evaluates a string expression and returns its result.
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        private double Evaluate(string expression)
        {
            // Any exception other than divide by zero passes straight to the caller.
            double result = 0;
            try
            {
                DataTable table = new DataTable();
                // The DataColumn expression engine evaluates the arithmetic, so the result text
                // substituted for each placeholder must parse as a numeric literal in that syntax.
                DataColumn column = new DataColumn("Eval", typeof(double), expression);
                table.Columns.Add(column);
                // A single row is needed before the computed column can be read.
                table.Rows.Add(0);
                result = (double)table.Rows[0]["Eval"];
            }
            catch (DivideByZeroException)
            {
                // Integer division by zero is reported as +Infinity, which the tolerance bands
                // then rate.
                result = Double.PositiveInfinity;
            }

            return result;
        }

        #endregion
    }
}
