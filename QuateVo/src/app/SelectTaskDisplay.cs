/*
 * Shows a settings screen where the user picks how tasks are displayed, from three options that
 * are each followed by a preview. SetupScreen builds three selectable label items and three
 * SingleTest previews filled with the same sample text, and adds them to one ListPanel in
 * label-then-preview order. It then calls ResetText to set localised text and heights, and
 * SetSelected to tick the stored mode. Clicking a label writes its mode into SettingsData at once
 * and moves the tick, so the close button only closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using com.ralletro.sw.elmelin.app.Controls;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.app.Models;
using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Extentions;

namespace com.ralletro.sw.elmelin.app
{
    public class SelectTaskDisplay : com.ralletro.sw.elmelin.app.QuateVoForm
    {
        private System.ComponentModel.IContainer components = null;
        private ListPanel lpTestItems;
        private SimpleListItem sliOneLine;
        private SingleTest stOneLine;
        private SimpleListItem sliTwoLine;
        private SingleTest stTwoLine;
        private SimpleListItem sliThreeLine;
        private SingleTest stThreeLine;
        private System.Windows.Forms.Button btnClose;

        #region Constructors

        public SelectTaskDisplay()
        {
            InitializeComponent();

            SetupScreen();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lpTestItems = new ListPanel();
            this.SuspendLayout();

            this.lpTestItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lpTestItems.ItemHeight = 50;
            this.lpTestItems.Location = new System.Drawing.Point(0, 30);
            this.lpTestItems.Name = "lpTestItems";
            this.lpTestItems.Size = new System.Drawing.Size(240, 264);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.lpTestItems);
            this.Name = "SelectTaskDisplay";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.lpTestItems, 0);
            this.ResumeLayout(false);
        }

        #region Events

        /// <summary>
        /// Stores code "3" and ticks the third option; the stored string is what SetupScreen reads
        /// back the next time the form is built.
        /// </summary>
        private void sliThreeLine_ItemClicked(object sender, EventArgs e)
        {
            SettingsData.Default().TaskDisplayMode = "3";
            SetSelected(TestListItemDisplay.TextOnly);
        }

        private void sliTwoLine_ItemClicked(object sender, EventArgs e)
        {
            SettingsData.Default().TaskDisplayMode = "2";
            SetSelected(TestListItemDisplay.StandardText);
        }

        private void sliOneLine_ItemClicked(object sender, EventArgs e)
        {
            SettingsData.Default().TaskDisplayMode = "1";
            SetSelected(TestListItemDisplay.LargeText);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Functions

        /// <summary>
        /// Must run after InitializeComponent, because it fills lpTestItems, and it must create
        /// btnClose and all six items before calling ResetText, which uses every one of them.
        /// </summary>
        private void SetupScreen()
        {
            // Turns off DisplaySettings on the shared FormMenu before the close button is added to
            // it. The stored mode is parsed as a number and cast to the enum: non-numeric text
            // makes Convert.ToInt64 throw FormatException, and a number that matches none of
            // SetSelected's cases leaves every option unticked.
            FormMenu.DisplaySettings = false;

            // Retrieve selected display setting
            TestListItemDisplay Display = (TestListItemDisplay)Convert.ToInt64(SettingsData.Default().TaskDisplayMode);

            // Main Navigation and my buttons
            btnClose = FormMenu.AddButton(this.GetLocalisedText("Standard_Close"), DockStyle.Right, 0);
            btnClose.Click += new EventHandler(btnClose_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            // Replaces the designer's row height of 50 with one scaled by DPISizeFactor; for
            // example, a factor of 1.5 gives (int)(1.5 * 40) = 60 pixels.
            lpTestItems.ItemHeight = (int)(DPISizeFactor * 40f);

            // Work out what sort of displays to show
            sliOneLine = new SimpleListItem();
            // Only the label items are Selectable and wired to click handlers; the SingleTest
            // previews below only display.
            sliOneLine.Selectable = true;
            sliOneLine.ItemClicked += new EventHandler(sliOneLine_ItemClicked);

            sliTwoLine = new SimpleListItem();
            sliTwoLine.Selectable = true;
            sliTwoLine.ItemClicked += new EventHandler(sliTwoLine_ItemClicked);

            sliThreeLine = new SimpleListItem();
            sliThreeLine.Selectable = true;
            sliThreeLine.ItemClicked += new EventHandler(sliThreeLine_ItemClicked);

            stOneLine = new SingleTest();
            stOneLine.DisplayMode = TestListItemDisplay.LargeText;
            // Each preview gets its own new TextTest, whose TestName and ResultText ResetText
            // fills, and a fixed DisplayMode matching the label above it.
            stOneLine.Populate(new TextTest());

            stTwoLine = new SingleTest();
            stTwoLine.DisplayMode = TestListItemDisplay.StandardText;
            stTwoLine.Populate(new TextTest());

            stThreeLine = new SingleTest();
            stThreeLine.DisplayMode = TestListItemDisplay.TextOnly;
            stThreeLine.Populate(new TextTest());

            // Labels are added with their own Height while previews use the panel's default, so
            // each option reads label first, then its preview.
            lpTestItems.AddListItem(sliOneLine, sliOneLine.Height);
            lpTestItems.AddListItem(stOneLine);
            lpTestItems.AddListItem(sliTwoLine, sliTwoLine.Height);
            lpTestItems.AddListItem(stTwoLine);
            lpTestItems.AddListItem(sliThreeLine, sliThreeLine.Height);
            lpTestItems.AddListItem(stThreeLine);

            ResetText();

            SetSelected(Display);
        }

        /// <summary>
        /// Clears all three ticks first, so at most one label is ticked; StandardText leaves only
        /// sliTwoLine selected, and a value outside the three cases leaves none.
        /// </summary>
        private void SetSelected(TestListItemDisplay displayMode)
        {
            sliOneLine.IsSelected = false;
            sliTwoLine.IsSelected = false;
            sliThreeLine.IsSelected = false;

            switch (displayMode)
            {
                case TestListItemDisplay.LargeText:
                    sliOneLine.IsSelected = true;
                    break;
                case TestListItemDisplay.StandardText:
                    sliTwoLine.IsSelected = true;
                    break;
                case TestListItemDisplay.TextOnly:
                    sliThreeLine.IsSelected = true;
                    break;
            } 
        }

        protected override void ResetText()
        {
            base.ResetText();

            Size TestSize = new Size(lpTestItems.Width, 40);

            sliOneLine.ItemText = this.GetLocalisedText("SelectTaskDisplay_sliOneLine"); 
            sliTwoLine.ItemText = this.GetLocalisedText("SelectTaskDisplay_sliTwoLine");
            sliThreeLine.ItemText = this.GetLocalisedText("SelectTaskDisplay_sliThreeLine");

            stOneLine.Test.TestName = this.GetLocalisedText("SelectTaskDisplay_TaskText");
            stOneLine.Test.ResultText = this.GetLocalisedText("SelectTaskDisplay_TaskResult");
            // RefreshControl runs after TestName and ResultText change so each preview redraws
            // with the new text before its height is set.
            stOneLine.RefreshControl();
            stTwoLine.Test.TestName = this.GetLocalisedText("SelectTaskDisplay_TaskText");
            stTwoLine.Test.ResultText = this.GetLocalisedText("SelectTaskDisplay_TaskResult");
            stTwoLine.RefreshControl();
            stThreeLine.Test.TestName = this.GetLocalisedText("SelectTaskDisplay_TaskText");
            stThreeLine.Test.ResultText = this.GetLocalisedText("SelectTaskDisplay_TaskResult");
            stThreeLine.RefreshControl();

            stOneLine.SetHeight(TestSize);
            stTwoLine.SetHeight(TestSize);
            stThreeLine.SetHeight(TestSize);

            // Runs after every SetHeight so the list lays out its rows using the new preview
            // heights.
            lpTestItems.RePositionItems();

            btnClose.Text = this.GetLocalisedText("Standard_Close");
        }

        #endregion
    }
}
