/*
 * Holds one test's result for an asset, tracks whether it has been answered, grades its compliance
 * and writes it back through the data classes. FromAssetId reads test rows, builds the subclass
 * matching each row's type and gives every test in the batch the same ParentList. SaveList then
 * saves only the completed tests. Each result setter compares the new value with its last-seen
 * copy and, when they differ, calls OnResultChanged, which recomputes compliance before raising
 * ResultChanged so handlers read the new grade. Saving runs result, then note, then files, all
 * keyed by ResultId.
 */
using System.Collections.Generic;
using System.Data;
using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.text;
using com.ralletro.sw.elmelin.app.exceptions;
using System;
using com.ralletro.sw.elmelin.app.Constants;
using System.Text;
using com.ralletro.sw.elmelin.app.Code;

namespace com.ralletro.sw.elmelin.app.Models
{
    /// <summary>
    /// Subclasses supply TestType and PopulateTest, and may override how compliance and its display
    /// text are calculated.
    /// </summary>
    public abstract class AssetTest
    {
        #region Local vars
        
        private TestData _dbContext;
        private List<UploadFile> _files;  
        private List<string> _watchUsers;      
  
        /// <summary>
        /// Last values seen by each result setter. A setter raises a change only when the new value
        /// differs from these, so assigning the same value twice notifies once.
        /// </summary>
        private double _oldResultNumber;
        private DateTime _oldResultDate;
        private string _oldResultText;
        private bool _oldCannotComplete;

        private double _resultNumber;
        private DateTime _resultDate;
        private string _resultText;
        private bool _cannotComplete;
        /// <summary>
        /// True only inside the constructor, where OnResultChanged does nothing, so the sentinel
        /// defaults neither grade nor notify.
        /// </summary>
        private bool _initialising;

        #endregion

        #region Properties

        public abstract TestTypes TestType { get; }

        protected TestData DBContext
        {
            get
            {
                // Created on first access and then reused for the life of this instance.
                if (this._dbContext == null)
                {
                    this._dbContext = new TestData();
                }
                return this._dbContext;
            }
        }

        public Guid ResultId { get; set; }
        public long TestId { get; set; }
        public long AssetTypeId { get; set; }
        public string TestName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Set by FromAssetId to the very list the test sits in, so a test can reach its siblings.
        /// </summary>
        public List<AssetTest> ParentList { get; private set; }
        public string ResultUnit { get; set; }
        public bool BarcodeScanned { get; set; }
        public bool ProbeCaptured { get; set; }
        public string ResultComplianceRequiringNote { get; set; }
        public DateTime ScheduledDate { get; set; }

        public bool CannotComplete
        {
            get { return this._cannotComplete; }
            set
            {
                this._cannotComplete = value;
                if (this._cannotComplete != this._oldCannotComplete)
                {
                    this._oldCannotComplete = this._cannotComplete;
                    OnResultChanged(EventArgs.Empty);
                }
            }
        }

        public bool Completed
        {
            // Each field counts as answered once it leaves the sentinel the constructor gives it:
            // DateTime.MinValue for the date, double.MinValue for the number and empty for the
            // text. A number of 0 therefore counts as completed, and so does CannotComplete on its
            // own.
            get { return (this.ResultDate != DateTime.MinValue || this.ResultNumber != double.MinValue || !string.IsNullOrEmpty(this.ResultText) || this.CannotComplete); }
        }

        public double ResultNumber
        {
            get { return this._resultNumber; }
            set
            {
                                   
                this._resultNumber = value;
                if (this._resultNumber != this._oldResultNumber)
                {
                    this._oldResultNumber = this._resultNumber;
                    OnResultChanged(EventArgs.Empty);
                }
            }
        }

        public DateTime ResultDate
        {
            get { return this._resultDate; }
            set
            {
                this._resultDate = value;
                if (this._resultDate != this._oldResultDate)
                {
                    this._oldResultDate = this._resultDate;
                    OnResultChanged(EventArgs.Empty);
                }

            }
        }

        public string ResultText
        {
            get { return this._resultText; }
            set
            {
                this._resultText = value;
                if (this._resultText != this._oldResultText)
                {
                    this._oldResultText = this._resultText;
                    OnResultChanged(EventArgs.Empty);
                }
            }
        }

        public string Result
        {
            get
            {
                // An unanswered test gives an empty string, and a cannot-complete test gives the
                // localized text whatever its type. Otherwise the format follows TestType: number
                // and computation tests use ResultNumber.ToString(), date tests show day, short
                // month name and four-digit year, and every other type shows ResultText.
                if (this.Completed)
                {
                    if (!this.CannotComplete)
                    {
                        switch (this.TestType)
                        {
                            case TestTypes.Number:
                            case TestTypes.Computation:
                                {
                                    return this.ResultNumber.ToString();
                                };
                            case TestTypes.Date:
                                {
                                    return this.ResultDate.ToString("dd-MMM-yyyy");
                                };
                            default:
                                {
                                    return this.ResultText;
                                };
                        }
                    }
                    else
                    {
                        return GlobalTextHelper.GetString("AssetTest_CannotTest");
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string Notes { get; set; }
        private string AuditNotes { get; set; }
        public bool ImmediateAction { get; set; }
        public string NoteStatus { get; set; }
        
        public List<string> NoteWatchUsers 
        {
            get
            {
                if (this._watchUsers == null)
                {
                    this._watchUsers = new List<string>();
                }

                return this._watchUsers;
            }
            set { this._watchUsers = value; } 
        }

        public List<UploadFile> Files 
        {
            get
            {
                if (this._files == null)
                {
                    this._files = new List<UploadFile>();
                }

                return this._files;
            }
            set { this._files = value; } 
        }
        public TrafficLight ResultCompliance { get; private set; }

        public string ResultComplianceString { get; private set; }
        public bool IsPopulated { get; set; }
        public Type Updater { get; set; }

        #endregion

        #region Constructor

        public AssetTest()
        {
            // The old copies start at the field defaults (0, DateTime.MinValue, null, false).
            // Setting ResultNumber to double.MinValue and ResultText to empty both differ from
            // those and would fire, but this flag suppresses that. It also leaves ResultCompliance
            // unset until the first real change.
            _initialising = true;
            this.ResultId = Guid.NewGuid();
            this.ResultDate = DateTime.MinValue;
            this.ResultNumber = double.MinValue;
            this.ResultText = string.Empty;
            this.CannotComplete = false;
            _initialising = false; 
        }

        #endregion

        #region Events

        public event EventHandler Updated;

        protected void OnUpdated(EventArgs e)
        {
            if (Updated != null) { Updated(this, e); }
        }

        public event EventHandler ResultChanged;

        protected void OnResultChanged(EventArgs e)
        {
            if (!_initialising)
            {
                // Compliance is recomputed before listeners are told, so a ResultChanged handler
                // reading ResultCompliance or ResultComplianceString sees values that match the
                // new result.
                RecordCompliance();

                RecordAudit();

                if (ResultChanged != null) { ResultChanged(this, e); }
            }
        }

        #endregion

        #region Static methods

        public static List<AssetTest> FromAssetId(long assetId, long assetTypeId, bool barcodeScanned, long userId)
        {
            TestData data = new TestData();
            UserData userData = new UserData();
            List<AssetTest> list = new List<AssetTest>();

            IDataReader reader;
            // A user with a compliance filter gets the query overload that also takes their user
            // id.
            if (userData.HasComplianceFilter(userId))
            {
                //Test list filtered
                reader = data.GetTests(assetTypeId, assetId, userId);
            }
            else
            {
                //Test list not filtered
                reader = data.GetTests(assetTypeId, assetId);
            }

            try
            {

                while (reader.Read())
                {
                    // An unknown dtype makes TestFactory throw. The finally block still closes the
                    // reader, and the exception leaves the method without returning a list.
                    AssetTest test = TestFactory(DataAccessBase.DataString(reader["dtype"]));

                    test.TestId = DataAccessBase.DataInt(reader["id"]);
                    test.TestName = DataAccessBase.DataString(reader["name"]);
                    test.Description = DataAccessBase.DataString(reader["description"]);
                    test.ResultUnit = DataAccessBase.DataString(reader["measureUnits"]);
                    test.BarcodeScanned = barcodeScanned;
                    test.AssetTypeId = assetTypeId;
                    test.ResultComplianceRequiringNote = DataAccessBase.DataString(reader["ResultComplianceRequiringNote"]);
                    test.ParentList = list;

                    list.Add(test);
                }
            }
            finally
            {
                reader.Close();
                reader.Dispose();
            }

            // Schedule dates are looked up in a second pass, after the reader has been closed and
            // disposed, so no reader is open during these calls.
            foreach (var test in list)
            {
                test.ScheduledDate = data.GetNearestToleranceScheduleDate(test.TestId, assetId);
            }

            return list;
        }

        public static void SaveList(List<AssetTest> tests, long assetId, Guid assetUploadId)
        {
            foreach (var test in tests)
            {
                // Unanswered tests are skipped, so they leave no result, note or file rows.
                if (test.Completed)
                {
                    test.SaveToDB(assetId, assetUploadId);
                }
            }
        }

        /// <summary>
        /// Maps the database type name to a subclass. The match is exact and case-sensitive, as in
        /// any C# string switch.
        /// </summary>
        private static AssetTest TestFactory(string dbTestType)
        {
            switch (dbTestType)
            {
                case "ComputationTestType":
                    {
                        return new ComputationTest();
                    };
                case "DateTestType":
                    {
                        return new DateDataTest();
                    };
                case "NumberTestType":
                    {
                        return new NumberTest();
                    };
                case "OptionGroupTestType":
                    {
                        return new OptionTest();
                    };
                case "TextTestType":
                    {
                        return new TextTest();
                    };
                default:
                    {
                        throw new InvalidTestTypeException(dbTestType);
                    }
            }
        }

        #endregion

        public void EnsurePopulated()
        {
            if (!this.IsPopulated)
            {
                // PopulateTest runs until it reports success. A false return leaves IsPopulated
                // false so the next call tries again, while a true one makes later calls do
                // nothing.
                this.IsPopulated = this.PopulateTest();
            }
        }

        protected abstract bool PopulateTest();

        public void NotifyUpdated(Type updater)
        {
            // Updater is set before the event fires so Updated handlers can read which type caused
            // it.
            this.Updater = updater;
            OnUpdated(EventArgs.Empty);
        }

        public bool ValidateNotes()
        {
            bool noteRequired = false;
            // ResultComplianceRequiringNote is read as a set of digit characters: 0 for RED, 1 for
            // AMBER and 2 for GREEN. Any other grade never requires a note.
            switch (this.ResultCompliance)
            {
                case TrafficLight.RED:
                    {
                        if (this.ResultComplianceRequiringNote.Contains("0")) { noteRequired = true; }
                        break;
                    }
                case TrafficLight.AMBER:
                    {
                        if (this.ResultComplianceRequiringNote.Contains("1")) { noteRequired = true; }
                        break;
                    }
                case TrafficLight.GREEN:
                    {
                        if (this.ResultComplianceRequiringNote.Contains("2")) { noteRequired = true; }
                        break;
                    }
            }

            // Passes when the test is unanswered, when no note is required, or when Notes is
            // non-empty. For example, with "02" and a completed RED result, empty Notes fails and
            // any note text passes, while an AMBER result passes either way.
            return (!this.Completed || !noteRequired || (!string.IsNullOrEmpty(this.Notes)));
        }

        #region abstract methods

        private void RecordCompliance()
        {
            this.ResultCompliance = CalculateCompliance();
            this.ResultComplianceString = CalculateComplianceDisplay();
        }

        /// <summary>
        /// Base grading is GREEN unless CannotComplete is set, in which case it is RED. The display
        /// text defaults to empty.
        /// </summary>
        protected virtual TrafficLight CalculateCompliance()
        {
            if (!this.CannotComplete)
            {
                return TrafficLight.GREEN;
            }
            else
            {
                return TrafficLight.RED;
            }
        }

        protected virtual string CalculateComplianceDisplay()
        {
            return "";
        }

        #endregion

        #region Database Methods

        public void SaveToDB(long assetId, Guid assetUploadId)
        {
            // The result is saved first, then the note, then the files. The note and file rows are
            // stored under ResultId, the same key the result row was saved with.
            this.SaveResultToDB(assetId, assetUploadId);
            this.SaveNoteToDB();
            this.SaveFilesToDB();
        }

        private void SaveResultToDB(long assetId, Guid assetUploadId)
        {
            HandHeldResult resultData = new HandHeldResult();
            TestScheduleData scheduleData = new TestScheduleData();
                        
            // Compliance is stored as the enum name. Fields this test type does not use still hold
            // their sentinel values when written.
            resultData.Save(this.ResultId, assetUploadId, assetId, this.TestId, FormHelper.UserId, this.ResultCompliance.ToString(), 
            this.ResultNumber, this.ResultDate, this.ResultText, this.BarcodeScanned, this.ProbeCaptured, this.CannotComplete);

            // After the result is written, schedules for this asset and test are removed using
            // ScheduledDate, the nearest tolerance date found when the list was loaded.
            scheduleData.RemoveSchedules(assetId, this.TestId, this.ScheduledDate); 
        }
        
        private void SaveNoteToDB()
        {
            HandHeldResultNote noteData = new HandHeldResultNote();
            // No note row is written unless NoteStatus is set, even if Notes has text.
            if (!string.IsNullOrEmpty(this.NoteStatus))
            {
                string noteText = string.Empty;
                if (!string.IsNullOrEmpty(this.AuditNotes))
                {
                    // When AuditNotes has text it goes first, followed by a newline, then Notes.
                    noteText = string.Format("{0}{1}{2}", this.AuditNotes, System.Environment.NewLine, this.Notes);
                }
                else
                {
                    noteText = this.Notes;
                }

                // Watch users are stored as one comma-joined string, so users a and b become
                // "a,b", and an empty list gives an empty string.
                noteData.Save(this.ResultId, string.Join(",", this.NoteWatchUsers.ToArray()), this.ImmediateAction, noteText, this.NoteStatus);
            }
        }

        private void SaveFilesToDB()
        {
            HandHeldDocument doc = new HandHeldDocument();
            // One Save call per attached file; an empty Files list writes nothing.
            foreach (var file in this.Files)
            {
                doc.Save(file.FileId, this.ResultId, file.FileData, file.FileName, file.Comments, file.Keywords);
            }
        }

        private void RecordAudit()
        {
            StringBuilder auditText = new StringBuilder();
            if (!string.IsNullOrEmpty(this.AuditNotes))
            {
                auditText.Append(this.AuditNotes);
            }
        }

        #endregion
    }
}
