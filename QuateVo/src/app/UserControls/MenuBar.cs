/*
 * Bar control whose AddButton and AddLabel each create a docked child, copy the bar's current
 * BackColor and ForeColor onto it, add it to Controls and return it so the caller can wire it
 * further. ForeColor is pinned to Colour.Text, because its setter ignores the value it is given.
 */
using System.Windows.Forms;
using System.Drawing;
using com.ralletro.sw.elmelin.app.Constants;

namespace com.ralletro.sw.elmelin.app.UserControls
{
    public class MenuBar : QuateVoUserControl
    {
        public override Color ForeColor { get { return Colour.Text; } set { base.ForeColor = Colour.Text; } }

        public virtual Button AddButton(string text, DockStyle dock, int tabIndex)
        {
            Button button = new Button();
            // BackColor is read through the virtual property, so a subclass that overrides it,
            // such as TopMenu, gives its buttons its own colour.
            button.BackColor = BackColor;
            button.Dock = dock;
            button.ForeColor = ForeColor;
            button.TabIndex = tabIndex;
            button.Text = text;
            button.Font = new Font("Tahoma", 10, FontStyle.Regular);
            button.Width = 60;
            Controls.Add(button);

            return button;
        }

        public virtual Label AddLabel(string text, DockStyle dock)
        {
            Label label = new Label();
            label.BackColor = BackColor;
            label.Dock = dock;
            label.ForeColor = ForeColor;
            label.Text = text;
            label.Font = new Font("Tahoma", 10, FontStyle.Bold);
            // The width is 8 pixels per character, so "Close" gives 40. An empty string gives a
            // width of 0, and a null string throws at text.Length.
            label.Width = (8 * text.Length);
            label.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(label);

            return label;
        }         
    }
}
