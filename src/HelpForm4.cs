using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasatix {
	/// <summary>
	/// Help page 4. Its result tells the caller where to go: Yes for next, No for previous.
	/// </summary>
	public class HelpForm4 : System.Windows.Forms.Form {
		private System.Windows.Forms.PictureBox _picture1;
		private System.Windows.Forms.MenuItem PreviousMenuItem;
		private System.Windows.Forms.MenuItem NextMenuItem;
		private System.Windows.Forms.Label _text1;
		private System.Windows.Forms.MainMenu mainMenu1;

		public HelpForm4() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpForm4));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.PreviousMenuItem = new System.Windows.Forms.MenuItem();
			this.NextMenuItem = new System.Windows.Forms.MenuItem();
			this._picture1 = new System.Windows.Forms.PictureBox();
			this._text1 = new System.Windows.Forms.Label();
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
			// _picture1
			// 
			this._picture1.Image = (System.Drawing.Image)(resources.GetObject("_picture1.Image"));
			this._picture1.Location = new System.Drawing.Point(36, 65);
			this._picture1.Name = "_picture1";
			this._picture1.Size = new System.Drawing.Size(100, 100);
			this._picture1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// _text1
			// 
			this._text1.Dock = System.Windows.Forms.DockStyle.Top;
			this._text1.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this._text1.Location = new System.Drawing.Point(0, 0);
			this._text1.Name = "_text1";
			this._text1.Size = new System.Drawing.Size(176, 53);
			this._text1.Text = "Options are shown by the little yellow tabs which are in the corners kitty-corner to the selected area.";
			// 
			// HelpForm4
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(176, 180);
			this.Controls.Add(this._text1);
			this.Controls.Add(this._picture1);
			this.Menu = this.mainMenu1;
			this.Name = "HelpForm4";
			this.Text = "Options";
			this.Load += new System.EventHandler(this.HelpForm4_Load);
			this.ResumeLayout(false);

		}
		private void PreviousMenuItem_Click(object sender, System.EventArgs e) {
			DialogResult = DialogResult.No;
			Close();
		}

		private void NextMenuItem_Click(object sender, System.EventArgs e) {
			DialogResult = DialogResult.Yes;
			Close();
		}

		private void HelpForm4_Load(object sender, System.EventArgs e) {
			// Centres the picture across the form and puts it 10 pixels below the docked text.
			// With a 176-wide form, a 100-wide picture and a 53-high label, it lands at (38, 63).
			_picture1.Location = new Point((Width - _picture1.Width)/2, _text1.Location.Y + _text1.Size.Height + 10);
		}
	}
}
