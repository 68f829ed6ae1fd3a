using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasatix {
	/// <summary>
	/// About box. The picture and text are placed at load time, so their designer positions are
	/// only starting values.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.PictureBox _picture1;
		private System.Windows.Forms.Label _text1;

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this._picture1 = new System.Windows.Forms.PictureBox();
			this._text1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _picture1
			// 
			this._picture1.Image = (System.Drawing.Image)(resources.GetObject("_picture1.Image"));
			this._picture1.Location = new System.Drawing.Point(22, 3);
			this._picture1.Name = "_picture1";
			this._picture1.Size = new System.Drawing.Size(196, 138);
			this._picture1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// _text1
			// 
			this._text1.Location = new System.Drawing.Point(22, 144);
			this._text1.Name = "_text1";
			this._text1.Size = new System.Drawing.Size(196, 72);
			this._text1.Text = "Version 2.0.1\r\n© 1998-2008.  All Rights Reserved\r\nPatent Pending: 6,120,027\r\nhttp" +
				"://www.boardgame.example";
			this._text1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// AboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this._text1);
			this.Controls.Add(this._picture1);
			this.Menu = this.mainMenu1;
			this.Name = "AboutForm";
			this.Text = "About Quasatix";
			this.Load += new System.EventHandler(this.AboutForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		public AboutForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void AboutForm_Load(object sender, System.EventArgs e) {
			// Centres the picture 10 pixels from the top. A 240-wide form with a 196-wide picture
			// gives x = 22.
			_picture1.Location = new Point((Width - _picture1.Width)/2, 10);
			// Puts the text 10 pixels under the picture, lined up with its left edge: 10 + 138 +
			// 10 = 158.
			_text1.Location = new Point(_picture1.Location.X, _picture1.Location.Y + _picture1.Height + 10);
		}
	}
}
