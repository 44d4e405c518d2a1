/*
 * Loads every canned note from AutoNoteData into lpOptions when the screen is built, each as an
 * unticked, selectable 30-pixel row, then sets the scroll range from the list's height. SaveData
 * reads the ticks back from the rows themselves and appends the ticked texts to Test.Notes.
 */
using System;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.app
{
    /// <summary>
    /// Lists the client's canned notes; the ones ticked are added to the end of the test's note.
    /// </summary>
    public class AutoNotes : TestForm
    {
        private com.ralletro.sw.elmelin.app.Controls.ListPanel lpOptions;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.VScrollBar vScrollBar1;

        public AutoNotes()
        {
            InitializeComponent();
            SetupScreen();
        }

        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            lpOptions.SetVerticalScrollPosition(vScrollBar1.Value);
        }

        /// <summary>
        /// Each ticked note goes on a line of its own after the text already in the note.
        /// </summary>
        protected override bool SaveData()
        {
            // A null note counts as empty.
            string notes = Test.Notes ?? string.Empty;

            // Every control in the list is cast to SimpleListItem, as PopulateNoteList adds only
            // those.
            foreach (SimpleListItem sli in lpOptions.Controls)
            {
                // The first text goes in without a newline when the note is empty. With note "A"
                // and "B", "C" ticked, the result is "A", "B", "C" on three lines; with no note
                // and "B" ticked, it is just "B".
                if (sli.IsSelected)
                    notes = notes.Length == 0 ? sli.ItemText : notes + Environment.NewLine + sli.ItemText;
            }

            Test.Notes = notes;
            return true;
        }

        private void SetupScreen()
        {
            DisplayNoteButton = false;

            PopulateNoteList();
        }

        private void PopulateNoteList()
        {
            AutoNoteData noteData = new AutoNoteData();

            lpOptions.Clear();
            lpOptions.ItemHeight = 30;

            using (var reader = noteData.GetAutoNotes())
            {
                while (reader.Read())
                {
                    var sli = new SimpleListItem();

                    sli.Height = 30;
                    // The id is stored, but SaveData uses only the text.
                    sli.ItemValue = DataAccessBase.DataString(reader["id"]);
                    sli.ItemText = DataAccessBase.DataString(reader["note"]);
                    sli.Selectable = true;
                    sli.IsSelected = false;

                    lpOptions.AddListItem(sli);
                }

                reader.Close();
            }

            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;

            vScrollBar1.Maximum = lpOptions.TotalHeight();
            vScrollBar1.Value = 0;
        }

        private void InitializeComponent()
        {
            this.lpOptions = new com.ralletro.sw.elmelin.app.Controls.ListPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lpOptions
            // 
            this.lpOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lpOptions.ItemHeight = 50;
            this.lpOptions.Location = new System.Drawing.Point(0, 0);
            this.lpOptions.Name = "lpOptions";
            this.lpOptions.Size = new System.Drawing.Size(205, 229);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lpOptions);
            this.panel1.Controls.Add(this.vScrollBar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 65);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 229);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.LargeChange = 40;
            this.vScrollBar1.Location = new System.Drawing.Point(205, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(35, 229);
            this.vScrollBar1.SmallChange = 20;
            this.vScrollBar1.TabIndex = 3;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // AutoNotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Name = "AutoNotes";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
