using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasatix {
	/// <summary>
	/// Help page 2. Yes goes to the next page and No to the previous one.
	/// </summary>
	public class HelpForm2 : System.Windows.Forms.Form {
		private System.Windows.Forms.MenuItem PreviousMenuItem;
		private System.Windows.Forms.MenuItem NextMenuItem;
		private System.Windows.Forms.PictureBox _picture1;
		private System.Windows.Forms.Label _text1;
		private System.Windows.Forms.MainMenu mainMenu1;

		public HelpForm2() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			base.Dispose( disposing );
		}

		private void InitializeComponent() {

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpForm2));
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
			this._picture1.Location = new System.Drawing.Point(36, 77);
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
			this._text1.Size = new System.Drawing.Size(176, 77);
			this._text1.Text = "When a player selects an area, that player gets Options on all kitty-corner areas." +
				" Below, the arrow shows how areas ‘a’ and ‘b’ are kitty-corner.";
			// 
			// HelpForm2
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(176, 180);
			this.Controls.Add(this._text1);
			this.Controls.Add(this._picture1);
			this.Menu = this.mainMenu1;
			this.Name = "HelpForm2";
			this.Text = "Kitty-Corner";
			this.Load += new System.EventHandler(this.HelpForm2_Load);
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

		private void HelpForm2_Load(object sender, System.EventArgs e) {
			// Centres the picture and puts it 10 pixels under the text docked at the top. A
			// 77-high label gives y = 87, and a 176-wide form gives x = 38.
			_picture1.Location = new Point((Width - _picture1.Width)/2, _text1.Location.Y + _text1.Size.Height + 10);
		}
	}
}
