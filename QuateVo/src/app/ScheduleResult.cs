/*
 * Shows a schedule as a tree of locations, assets, tests and test dates that loads its children
 * only on demand, and opens the chosen asset in another form. PopulateAssets has TestScheduleData
 * build its data for a date and user, then adds the top-level locations. Any node that may have
 * children gets one placeholder child; expanding the node makes EnsureChildNodes swap that
 * placeholder for rows queried from the same data instance. Each node's Tag packs an id and a
 * TagType as text, written by GenerateNodeTag and read by DecodeTag. The last viewed branch is
 * kept in SettingsData so the next population re-expands it.
 */
namespace com.ralletro.sw.elmelin.app
{
    using com.ralletro.sw.elmelin.app.Code;
    using com.ralletro.sw.elmelin.app.Constants;
    using com.ralletro.sw.elmelin.app.Extentions;
    using com.ralletro.sw.elmelin.data;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class ScheduleResult : QuateVoForm
    {
        /// <summary>
        /// A single data instance serves the whole form: BuildTree runs on it in PopulateAssets,
        /// and every later expansion query runs on that same instance.
        /// </summary>
        private TestScheduleData db = new TestScheduleData();
        /// <summary>
        /// Label of the placeholder child; ContainsOnlyDummyNode recognises placeholders by their
        /// Dummy tag, not by this text.
        /// </summary>
        private const string DUMMY_NODE_TEXT = "TEMP";
        private IContainer components;
        private DateTime thisscheduleDate;
        private Label lblFromDivider;
        private Panel panel1;
        private Button btnCancel;
        private Label titlelbl;
        private TreeView tvAssets;
        /// <summary>
        /// Read from settings in SetupScreen; GoToAsset writes the settings value, not this field.
        /// </summary>
        private long lastLocationSet;
        /// <summary>
        /// Copy of the saved branch path, taken when PopulateAssets runs; the literal string "NULL"
        /// means there is no branch to restore.
        /// </summary>
        private string fullLastNodePath;

        public ScheduleResult()
        {
            this.InitializeComponent();
            this.SetupScreen();
        }
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // GoToAsset sets ScheduleInUse when it hands off to the scan form; if the flag is set,
            // cancelling clears it and reopens the Schedule form before this one closes.
            if (SettingsData.Default().ScheduleInUse)
            {
                SettingsData.Default().ScheduleInUse = false;
                FormHelper.OpenForm<Schedule>();
            }
            this.Close();
        }
        
        private void tvAssets_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only selections made by keyboard or mouse open an asset; selections set from code
            // arrive with another action and are ignored.
            if ((e.Action == TreeViewAction.ByKeyboard) || (e.Action == TreeViewAction.ByMouse))
            {
                this.ViewAsset(e.Node);
            }
        }

        private void tvAssets_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Runs before the children are shown, so the placeholder is replaced by real rows in
            // time; nodes already loaded are left untouched.
            this.EnsureChildNodes(e.Node);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void SetupScreen()
        {
            // The cancel button lives on the shared form menu rather than in this form's own
            // controls, so its text is also refreshed in ResetText.
            this.btnCancel = FormMenu.AddButton(this.GetLocalisedText("Standard_Cancel"), DockStyle.Right, 1);
            this.btnCancel.Click += btnCancel_Click;
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.titlelbl.BackColor = Colour.PaleBlue;
            this.lblFromDivider.BackColor = Colour.LightGrey;
            this.lastLocationSet = SettingsData.Default().LastScheduleLocationViewed;
            this.ResetText();
        }

        protected override void ResetText()
        {
            base.ResetText();
            // Formatted with an empty argument array, so the localised text must contain no
            // placeholder such as {0}, or string.Format throws a FormatException.
            this.titlelbl.Text = string.Format(this.GetLocalisedText("lblSchedule"), new object[0]);
            // Guards calls made before SetupScreen has created the button.
            if (this.btnCancel != null)
            {
                this.btnCancel.Text = this.GetLocalisedText("Standard_Cancel");
            }
        }

        private void ViewAsset(TreeNode node)
        {
            TreeNode assetNode = null;
            int id = 0;
            TagType tagType = new TagType();
            // The selected node's tag decides how far up the tree to walk; placeholder nodes
            // decode as Dummy with id 0.
            this.DecodeTag(node, out id, out tagType);
            // Walks up from the selected node to its asset node: a test is one level below the
            // asset, a date two and a time three. Location and placeholder nodes leave assetNode
            // null and nothing opens.
            switch (tagType)
            {
                case TagType.Asset:
                    assetNode = node;
                    break;

                case TagType.Date:
                    assetNode = node.Parent.Parent;
                    break;

                case TagType.Test:
                    assetNode = node.Parent;
                    break;

                case TagType.Time:
                    assetNode = node.Parent.Parent.Parent;
                    break;
            }
            if (assetNode != null)
            {
                // Decoded again so that id holds the asset's id rather than the id carried by a
                // selected test or date node.
                this.DecodeTag(assetNode, out id, out tagType);
                // Stores the path of the asset's parent so the next PopulateAssets can re-expand
                // the same branch through AddTopLevelLocations and ExpandNodes.
                SettingsData.Default().FullLastNodePath = assetNode.Parent.FullPath;
                this.GoToAsset(id);
            }
        }

        private void GoToAsset(int id)
        {
            AssetData data = new AssetData();
            Cursor.Current = Cursors.WaitCursor;
            DataRow assetbyId = data.GetAssetbyId(id);
            Cursor.Current = Cursors.Default;
            // Compares the boxed column value with the string "Active"; any other status, DBNull
            // included, shows the message and keeps this form open.
            if (!object.Equals(assetbyId["assetStatus"], "Active"))
            {
                this.ShowMessage(this.GetLocalisedText("ScanAsset_AssetNotActive_Title"), string.Format(this.GetLocalisedText("ScanAsset_AssetNotActive_Message"), assetbyId["assetStatus"]));
            }
            else if (DataAccessBase.DataString(assetbyId["barcode"], null) == null)
            {
                Cursor.Current = Cursors.WaitCursor;
                Asset asset = FormHelper.OpenForm<Asset>(false);
                Cursor.Current = Cursors.WaitCursor;
                asset.DisplayAsset(assetbyId, false);
                asset.Show();
                Cursor.Current = Cursors.Default;
                base.Close();
            }
            else
            {
                ScanAsset scanAsset = FormHelper.OpenForm<ScanAsset>();
                Cursor.Current = Cursors.WaitCursor;
                string barcode = DataAccessBase.DataString(assetbyId["barcode"]);
                scanAsset.setBarcode(barcode);
                scanAsset.Show();
                SettingsData.Default().ScheduleInUse = true;
                // The cast only succeeds if location_id comes back boxed as a long; any other
                // numeric type throws InvalidCastException.
                SettingsData.Default().LastScheduleLocationViewed = (long)assetbyId["location_id"];
                Cursor.Current = Cursors.Default;
                base.Close();
            }
        }

        /// <summary>
        /// Lays out the form in code. The two SetChildIndex calls leave the tree at the front of
        /// the z-order, so it is docked last and its Fill takes the space left below the Top-docked
        /// title panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.titlelbl = new System.Windows.Forms.Label();
            this.lblFromDivider = new System.Windows.Forms.Label();
            this.tvAssets = new System.Windows.Forms.TreeView();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.panel1.Controls.Add(this.titlelbl);
            this.panel1.Controls.Add(this.lblFromDivider);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 25);
            this.titlelbl.Dock = DockStyle.Fill;
            this.titlelbl.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.titlelbl.Location = new System.Drawing.Point(0, 0);
            this.titlelbl.Name = "titlelbl";
            this.titlelbl.Size = new System.Drawing.Size(240, 24);
            this.lblFromDivider.Dock = DockStyle.Bottom;
            this.lblFromDivider.Location = new System.Drawing.Point(0, 24);
            this.lblFromDivider.Name = "lblFromDivider";
            this.lblFromDivider.Size = new System.Drawing.Size(240, 1);
            this.lblFromDivider.Text = "label4";
            this.tvAssets.Dock = DockStyle.Fill;
            this.tvAssets.ForeColor = System.Drawing.Color.Black;
            this.tvAssets.Location = new System.Drawing.Point(0, 55);
            this.tvAssets.Name = "tvAssets";
            this.tvAssets.Size = new System.Drawing.Size(240, 239);
            this.tvAssets.TabIndex = 9;
            this.tvAssets.BeforeExpand += new TreeViewCancelEventHandler(this.tvAssets_BeforeExpand);
            this.tvAssets.AfterSelect += new TreeViewEventHandler(this.tvAssets_AfterSelect);
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.tvAssets);
            this.Controls.Add(this.panel1);
            this.Name = "ScheduleResult";
            this.Text = QuateVoForm.APP_NAME;
            base.Controls.SetChildIndex(this.panel1, 0);
            base.Controls.SetChildIndex(this.tvAssets, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Must be called after construction and before the user expands anything, since every
        /// expansion queries the data that BuildTree prepares here.
        /// </summary>
        public void PopulateAssets(DateTime scheduleDate, bool includeTolerance)
        {
            this.thisscheduleDate = scheduleDate;
            this.fullLastNodePath = SettingsData.Default().FullLastNodePath;
            this.db.BuildTree(scheduleDate, FormHelper.UserId, includeTolerance);
            // includeTolerance picks both the BuildTree mode and the title text; the date is shown
            // as, for example, 07-Jan-2000 style day, month abbreviation and year.
            if (includeTolerance == true)
            {
                this.titlelbl.Text = string.Format(this.GetLocalisedText("ScheduleTitleAllWithinTolerance"), scheduleDate.ToString("dd-MMM-yyyy"));
            }
            else 
            {
                this.titlelbl.Text = string.Format(this.GetLocalisedText("ScheduleTitleOnlyDueOnDate"), scheduleDate.ToString("dd-MMM-yyyy"));
            }
            // Runs last, because restoring the saved branch needs both the built data and
            // fullLastNodePath.
            this.AddTopLevelLocations();
        }

        private void AddTopLevelLocations()
        {
            // Top-level locations are fetched by passing long.MinValue instead of a location id;
            // each gets a placeholder, so its contents load on first expand.
            DataTable locations = this.db.GetLocations(long.MinValue);
            foreach (DataRow row in locations.Rows)
            {
                this.tvAssets.Nodes.Add(this.CreateTreeNode(DataAccessBase.DataString(row["name"]), DataAccessBase.DataString(row["id"]), TagType.Location, true));
            }
            if (this.fullLastNodePath != "NULL")
            {
                foreach (TreeNode node in this.tvAssets.Nodes)
                {
                    // A node expands when its full path is the remembered path or leads to it;
                    // the separator keeps a sibling whose name is a prefix of another shut.
                    if ((this.fullLastNodePath + this.tvAssets.PathSeparator).StartsWith(node.FullPath + this.tvAssets.PathSeparator))
                    {
                        // Expand raises BeforeExpand, which makes EnsureChildNodes load the real
                        // children before ExpandNodes walks them; without it ExpandNodes would
                        // find only the placeholder.
                        node.Expand();
                        this.ExpandNodes(node);
                    }
                }
            }
        }

        /// <summary>
        /// Recurses one level per matching child. With the saved path Site\Block A\Room 1, Site
        /// expands, then Site\Block A, then Room 1, while a sibling Site\Block stays shut because
        /// Site\Block\ is not a prefix of Site\Block A\Room 1\.
        /// </summary>
        private void ExpandNodes(TreeNode node)
        {
            if (node.Nodes.Count > 0)
            foreach (TreeNode child in node.Nodes)
            {
                if ((this.fullLastNodePath + this.tvAssets.PathSeparator).StartsWith(child.FullPath + this.tvAssets.PathSeparator))
                {
                    child.Expand();
                    this.ExpandNodes(child);
                }
            }
        }

        private void EnsureChildNodes(TreeNode parentNode)
        {
            int id = 0;
            TagType tagType = TagType.Dummy;
            // Loading happens once per node: after the placeholder is cleared this check fails,
            // and a node whose query returned nothing stays empty with no reload.
            if (this.ContainsOnlyDummyNode(parentNode))
            {
                Cursor.Current = Cursors.WaitCursor;
                parentNode.Nodes.Clear();
                this.DecodeTag(parentNode, out id, out tagType);
                // Date nodes have no placeholder, so they never reach here; placeholder children
                // cannot be expanded.
                switch (tagType)
                {
                    case TagType.Location:
                        this.AddLocationChildren(parentNode, id);
                        break;

                    case TagType.Asset:
                        this.AddAssetChildren(parentNode, id);
                        break;

                    case TagType.Test:
                        this.AddTestChildren(parentNode, id);
                        break;
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// When hasChildren is true a placeholder child is added, so the tree shows an expand mark
        /// and BeforeExpand can load the real children later.
        /// </summary>
        private TreeNode CreateTreeNode(string text, string id, TagType tagType, bool hasChildren)
        {
            TreeNode node = new TreeNode(text);
            node.Tag = this.GenerateNodeTag(id, tagType);
            if (hasChildren)
            {
                node.Nodes.Add(this.CreateTreeNode(DUMMY_NODE_TEXT, "0", TagType.Dummy, false));
            }
            return node;
        }

        /// <summary>
        /// Same as the other overload but also sets the node colour; its placeholder child is built
        /// with the default colour.
        /// </summary>
        private TreeNode CreateTreeNode(string text, string id, TagType tagType, bool hasChildren, Color backcolor)
        {
            TreeNode node = new TreeNode(text);
            node.Tag = this.GenerateNodeTag(id, tagType);
            node.BackColor = backcolor;
            if (hasChildren)
            {
                node.Nodes.Add(this.CreateTreeNode(DUMMY_NODE_TEXT, "0", TagType.Dummy, false));
            }
            return node;
        }

        /// <summary>
        /// Returns true only for exactly one child tagged Dummy; a node with no children or with
        /// loaded children returns false.
        /// </summary>
        private bool ContainsOnlyDummyNode(TreeNode node)
        {
            bool onlyDummy = false;
            if (node.Nodes.Count == 1)
            {
                TreeNode child = node.Nodes[0];
                TagType tagType = new TagType();
                int id = 0;
                this.DecodeTag(child, out id, out tagType);
                onlyDummy = tagType == TagType.Dummy;
            }
            return onlyDummy;
        }

        /// <summary>
        /// An id of 42 with Asset gives the tag "42^Asset"; the enum part is written by name.
        /// </summary>
        private string GenerateNodeTag(string id, TagType tagType)
        {   
            return id + "^" + tagType;
        }

        /// <summary>
        /// Splits the tag at '^'. Convert.ToInt32 throws on text that is not an integer or lies
        /// outside int range, and Enum.Parse is case-sensitive here, so the tag must match
        /// GenerateNodeTag's output exactly.
        /// </summary>
        private void DecodeTag(TreeNode node, out int id, out TagType tagType)
        {
            string[] strArray = node.Tag.ToString().Split(new char[] { '^' });
            id = Convert.ToInt32(strArray[0]);
            tagType = (TagType) Enum.Parse(typeof(TagType), strArray[1], false);
        }

        /// <summary>
        /// Adds sub-locations first and assets after them, each with a placeholder child.
        /// </summary>
        private void AddLocationChildren(TreeNode parentNode, int locationId)
        {
            DataTable locations = this.db.GetLocations(locationId);
            bool isDue = false;
            bool isInTolerance = false;

            foreach (DataRow row in locations.Rows)
            {
                parentNode.Nodes.Add(this.CreateTreeNode(DataAccessBase.DataString(row["name"]), DataAccessBase.DataString(row["id"]), TagType.Location, true));
            }
            DataTable assets = this.db.GetAssets(locationId);
            DataTable tolerances = this.db.GetAssetsDueOnADate();
            DataTable inTolerance = this.db.GetAssetsWithTestsInToleranceToday();
            // Each asset is matched by id, as text, against both lookup tables, which means a full
            // scan of each table for every asset; the flags are reset at the top of each pass.
            foreach (DataRow assetRow in assets.Rows)
            {
                isDue = false;
                isInTolerance = false;
                foreach (DataRow dueRow in tolerances.Rows)
                {
                    if (dueRow["id"].ToString() == assetRow["id"].ToString())
                    {
                        isDue = true;
                        break;
                    }
                }
                foreach (DataRow toleranceRow in inTolerance.Rows)
                {
                    if (toleranceRow["id"].ToString() == assetRow["id"].ToString())
                    {
                        isInTolerance = true;
                        break;
                    }
                }
                // Due takes precedence: a due asset is Orange even if also in tolerance, an
                // in-tolerance asset keeps the default colour, and any other asset is LightBlue.
                // The label joins barcode, aname and assetIdentifier with hyphens.
                if (isDue == true)
                {
                    parentNode.Nodes.Add(this.CreateTreeNode(DataAccessBase.DataString(assetRow["barcode"]) + "-" + DataAccessBase.DataString(assetRow["aname"]) + "-" + DataAccessBase.DataString(assetRow["assetIdentifier"]), DataAccessBase.DataString(assetRow["id"]), TagType.Asset, true, Color.Orange));
                }
                else if (isInTolerance == true)
                {
                    parentNode.Nodes.Add(this.CreateTreeNode(DataAccessBase.DataString(assetRow["barcode"]) + "-" + DataAccessBase.DataString(assetRow["aname"]) + "-" + DataAccessBase.DataString(assetRow["assetIdentifier"]), DataAccessBase.DataString(assetRow["id"]), TagType.Asset, true));
                }
                else
                {
                    parentNode.Nodes.Add(this.CreateTreeNode(DataAccessBase.DataString(assetRow["barcode"]) + "-" + DataAccessBase.DataString(assetRow["aname"]) + "-" + DataAccessBase.DataString(assetRow["assetIdentifier"]), DataAccessBase.DataString(assetRow["id"]), TagType.Asset, true, Color.LightBlue));
                }
            }
        }

        /// <summary>
        /// Test nodes get a placeholder child so their dates load on expand; the flags live outside
        /// the loop and are cleared right after the branch that used them.
        /// </summary>
        private void AddAssetChildren(TreeNode parentNode, int assetId)
        {
            DataTable tests = this.db.GetTests(assetId);
            DataTable testsDueAsOfDate = this.db.GetTestsWithDueOnTheDate();
            DataTable testsInTolerance = this.db.GetTestsNotInToleranceOnTheDate();
            bool isDue = false;
            bool isInTolerance = false;
            foreach (DataRow row in tests.Rows)
            {
                foreach (DataRow dueRow in testsDueAsOfDate.Rows)
                {
                    if (dueRow["test_id"].ToString() == row["test_id"].ToString())
                    {
                        isDue = true;
                        break;
                    }
                }
                // The second table is only scanned for tests that are not due, since a due test is
                // Orange regardless.
                if (isDue == false)
                {
                    foreach (DataRow toleranceRow in testsInTolerance.Rows)
                    {
                        if (toleranceRow["test_id"].ToString() == row["test_id"].ToString())
                        {
                            isInTolerance = true;
                            break;
                        }
                    }
                }
                if (isDue == true)
                {
                    parentNode.Nodes.Add(this.CreateTreeNode(DataAccessBase.DataString(row["testName"]), DataAccessBase.DataString(row["test_Id"]), TagType.Test, true, Color.Orange));
                    isDue = false;
                }
                else if (isInTolerance == true)
                {
                    parentNode.Nodes.Add(this.CreateTreeNode(DataAccessBase.DataString(row["testName"]), DataAccessBase.DataString(row["test_Id"]), TagType.Test, true, Color.LightBlue));
                    isInTolerance = false;
                }
                else
                {
                    parentNode.Nodes.Add(this.CreateTreeNode(DataAccessBase.DataString(row["testName"]), DataAccessBase.DataString(row["test_Id"]), TagType.Test, true));
                }
            }
        }

        /// <summary>
        /// A test node's parent is its asset node, so the asset id comes from the parent's tag
        /// while testId comes from the node being expanded.
        /// </summary>
        private void AddTestChildren(TreeNode parentNode, int testId)
        {
            int assetId = 0;
            TagType tagType = TagType.Dummy;
            DateTime? lastDate = null;
            DateTime date;
            TreeNode node = null;
            bool hasTime = false;
            this.DecodeTag(parentNode.Parent, out assetId, out tagType);
            DataTable testDates = this.db.GetTestDates(assetId, testId);

            foreach (DataRow row in testDates.Rows)
            {
                DateTime testDate;
                // Convert the string date to a DateTime
                testDate = DateHelper.ConvertStringToDateTime(DataAccessBase.DataString(row["testDateString"]));
                date = testDate.Date;
                hasTime = testDate.TimeOfDay != TimeSpan.Zero;
                // Only rows whose calendar day differs from the previous row add a node, so
                // duplicates collapse only when they are adjacent. Rows on one day at 09:00 and
                // 14:00 give a single node labelled with 09:00.
                if (!lastDate.HasValue || (lastDate.Value != date))
                {
                    lastDate = date;
                    if (hasTime)
                    {
                        // The time is shown only when the first row of that day has a time of day
                        // other than midnight; date nodes carry the test id and have no children.
                        node = this.CreateTreeNode(testDate.ToString("dd-MMM-yyyy HH:mm"), DataAccessBase.DataString(row["test_Id"]), TagType.Date, false);
                    }
                    else
                    {
                        node = this.CreateTreeNode(date.ToString("dd-MMM-yyyy"), DataAccessBase.DataString(row["test_Id"]), TagType.Date, false);
                    }
                    parentNode.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Node kinds stored by name in each Tag; Dummy marks the placeholder child that stands in
        /// for children not yet loaded.
        /// </summary>
        private enum TagType
        {
            Location,
            Asset,
            Test,
            Date,
            Time,
            Dummy
        }
    }
}
