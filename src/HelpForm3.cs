using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasatix {
	/// <summary>
	/// Help page 3, text only. Yes means next and No means previous, as on the other help pages.
	/// </summary>
	public class HelpForm3 : System.Windows.Forms.Form {
		private System.Windows.Forms.MenuItem PreviousMenuItem;
		private System.Windows.Forms.MenuItem NextMenuItem;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MainMenu mainMenu1;

		public HelpForm3() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			base.Dispose( disposing );
		}

		/// <summary>
		/// The label text comes from the form's resources, so it is edited there and not in this
		/// file.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpForm3));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.PreviousMenuItem = new System.Windows.Forms.MenuItem();
			this.NextMenuItem = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.PreviousMenuItem);
			this.mainMenu1.MenuItems.Add(this.NextMenuItem);
			// 
			// PreviousMenuItem
			// 
			this.PreviousMenuItem.Text = "Previous";
			this.PreviousMenuItem.Click += new System.EventHandler(this.PreviousMenuItem_Click);
			// 
			// NextMenuItem
			// 
			this.NextMenuItem.Text = "Next";
			this.NextMenuItem.Click += new System.EventHandler(this.NextMenuItem_Click);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 180);
			this.label1.Text = resources.GetString("label1.Text");
			// 
			// HelpForm3
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(176, 180);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "HelpForm3";
			this.Text = "Options";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HelpForm3_KeyDown);
			this.ResumeLayout(false);

		}

		private void HelpForm3_KeyDown(object sender, KeyEventArgs e) {
		}

		private void PreviousMenuItem_Click(object sender, System.EventArgs e) {
			DialogResult = DialogResult.No;
			Close();
		}

		private void NextMenuItem_Click(object sender, System.EventArgs e) {
			DialogResult = DialogResult.Yes;
			Close();
		}
	}
}
