/*
 * Lets the user choose which users are on the test's note-watch list. SetupScreen fills lpOptions
 * with one selectable item per user row. PopulateData ticks the items whose value is already in
 * Test.NoteWatchUsers, and SaveData rebuilds that list from the ticked items. The vertical scroll
 * bar drives the list's scroll offset.
 */
using System;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.app
{
    public partial class TestNoteUsers : TestForm
    {
        public TestNoteUsers()
        {
            InitializeComponent();
            SetupScreen();
        }

        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            lpOptions.SetVerticalScrollPosition(vScrollBar1.Value);
        }

        protected override void PopulateData()
        {
            int found = 0;

            if (Test.NoteWatchUsers.Count > 0)
            {
                // The foreach casts each child of lpOptions to SimpleListItem, so any other
                // control type there would throw InvalidCastException. The loop stops once it has
                // as many matches as there are watched users: with two watched users matched at
                // the first and third items, no later item is checked.
                foreach (SimpleListItem sli in lpOptions.Controls)
                {
                    if (Test.NoteWatchUsers.Contains(sli.ItemValue))
                    {
                        sli.IsSelected = true;
                        found++;

                        if (found == Test.NoteWatchUsers.Count)
                            break;
                    }
                }
            }
        }

        protected override bool SaveData()
        {
            // The list is cleared first so unticked users drop out, and items are re-added in list
            // order; there is no failing path, so it always returns true.
            Test.NoteWatchUsers.Clear();

            foreach (SimpleListItem sli in lpOptions.Controls)
            {
                if (sli.IsSelected)
                    Test.NoteWatchUsers.Add(sli.ItemValue);
            }

            return true;
        }

        private void SetupScreen()
        {
            // Runs after InitializeComponent, so this false overrides the designer's true.
            DisplayNoteButton = false;

            PopulateUserList();
        }

        private void PopulateUserList()
        {
            UserData userData = new UserData();
            
            lpOptions.Clear();
            
            lpOptions.ItemHeight = 30;

            using (var reader = userData.GetUsers())
            {
                while (reader.Read())
                {
                    var usli = new SimpleListItem();

                    usli.Height = 30;
                    usli.ItemValue = DataAccessBase.DataString(reader["userid"]);
                    // A row with lastName "A" and firstName "B" is shown as "A, B".
                    usli.ItemText = String.Format("{0}, {1}", DataAccessBase.DataString(reader["lastName"]), DataAccessBase.DataString(reader["firstName"]));
                    usli.Selectable = true;
                    usli.IsSelected = false;
                    
                    lpOptions.AddListItem(usli);
                }

                reader.Close();
            }

            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;

            UpdateScrollBar();
        }

        private void UpdateScrollBar()
        {
            // With the designer's LargeChange of 40, a WinForms scroll bar lets Value reach at
            // most Maximum minus 40 plus 1. Resetting Value to 0 returns the bar to the top after
            // the list is refilled.
            vScrollBar1.Maximum = lpOptions.TotalHeight();
            vScrollBar1.Value = 0;
        }
    }
}
