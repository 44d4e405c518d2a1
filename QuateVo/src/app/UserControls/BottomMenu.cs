using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using com.ralletro.sw.elmelin.app.Constants;

namespace com.ralletro.sw.elmelin.app.UserControls
{
	/// <summary>
	/// Bottom bar with a fixed orange background and no buttons of its own.
	/// </summary>
	public class BottomMenu : MenuBar
	{
        public BottomMenu()
        {
            InitializeComponent();
            AddDefaultButtons();
        }

        /// <summary>
        /// The setter ignores its value, so designer or caller assignments cannot change the
        /// colour. Buttons added later copy this orange.
        /// </summary>
        public override Color BackColor
        {
            get { return Colour.LightOrange; }
            set { base.BackColor = Colour.LightOrange; }
        }

        /// <summary>
        /// Adds nothing, so a new bottom bar starts empty.
        /// </summary>
        private void AddDefaultButtons()
        {
        }

		#region Designer

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // TopMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "TopMenu";
            this.Size = new System.Drawing.Size(240, 30);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
