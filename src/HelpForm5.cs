/*
 * Shows the scoring help page, with a block of text, a picture of a chain and a caption beside it.
 * The Previous menu item closes the dialog with No and the Next item closes it with Yes. On load,
 * the picture and caption are moved to sit below the docked text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Quasatix
{
	/// <summary>
	/// Summary description for HelpForm5.
	/// </summary>
	public class HelpForm5 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox _picture1;
		private System.Windows.Forms.MenuItem PreviousMenuItem;
		private System.Windows.Forms.MenuItem NextMenuItem;
		private System.Windows.Forms.Label _text1;
		private System.Windows.Forms.Label _text2;
		private System.Windows.Forms.MainMenu mainMenu1;

		public HelpForm5()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpForm5));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.PreviousMenuItem = new System.Windows.Forms.MenuItem();
			this.NextMenuItem = new System.Windows.Forms.MenuItem();
			this._picture1 = new System.Windows.Forms.PictureBox();
			this._text1 = new System.Windows.Forms.Label();
			this._text2 = new System.Windows.Forms.Label();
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
			this._picture1.Image = ((System.Drawing.Image)(resources.GetObject("_picture1.Image")));
			this._picture1.Location = new System.Drawing.Point(0, 94);
			this._picture1.Name = "_picture1";
			this._picture1.Size = new System.Drawing.Size(86, 86);
			this._picture1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// _text1
			// 
			this._text1.Dock = System.Windows.Forms.DockStyle.Top;
			this._text1.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this._text1.Location = new System.Drawing.Point(0, 0);
			this._text1.Name = "_text1";
			this._text1.Size = new System.Drawing.Size(176, 89);
			this._text1.Text = resources.GetString("_text1.Text");
			// 
			// _text2
			// 
			this._text2.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this._text2.Location = new System.Drawing.Point(92, 94);
			this._text2.Name = "_text2";
			this._text2.Size = new System.Drawing.Size(69, 60);
			this._text2.Text = "This chain is worth 16 points.";
			// 
			// HelpForm5
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(176, 180);
			this.Controls.Add(this._picture1);
			this.Controls.Add(this._text1);
			this.Controls.Add(this._text2);
			this.Menu = this.mainMenu1;
			this.Name = "HelpForm5";
			this.Text = "Scoring";
			this.Load += new System.EventHandler(this.HelpForm5_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void PreviousMenuItem_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.No;
			this.Close();
		}

		private void NextMenuItem_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Yes;
			this.Close();
		}

		private void textBox2_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Lays out from the docked text's real size, replacing the designer positions. The picture
		/// goes 10 px below the text and 10 px from the left, and the caption goes 10 px to the
		/// picture's right on the same top edge. With the text 89 px tall at Y 0, the picture lands
		/// at (10, 99) and the caption at (106, 99).
		/// </summary>
		private void HelpForm5_Load(object sender, System.EventArgs e)
		{
			this._picture1.Location = new Point(10,this._text1.Location.Y+this._text1.Size.Height+10);
			this._text2.Location = new Point(this._picture1.Location.X+this._picture1.Size.Width+10,this._picture1.Location.Y);
		}
	}
}
