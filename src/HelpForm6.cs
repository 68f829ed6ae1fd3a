/*
 * Shows the settings help page: a docked heading and five option labels stacked 22 px apart, from
 * Y 61 to Y 149. Previous and Finish menu items close the dialog with different results.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Quasatix
{
	/// <summary>
	/// Summary description for HelpForm6.
	/// </summary>
	public class HelpForm6 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuItem PreviousMenuItem;
		private System.Windows.Forms.MenuItem FinishMenuItem;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.MainMenu mainMenu1;

		public HelpForm6()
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
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.PreviousMenuItem = new System.Windows.Forms.MenuItem();
			this.FinishMenuItem = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.PreviousMenuItem);
			this.mainMenu1.MenuItems.Add(this.FinishMenuItem);
			// 
			// PreviousMenuItem
			// 
			this.PreviousMenuItem.Text = "Previous";
			this.PreviousMenuItem.Click += new System.EventHandler(this.PreviousMenuItem_Click);
			// 
			// FinishMenuItem
			// 
			this.FinishMenuItem.Text = "Finish";
			this.FinishMenuItem.Click += new System.EventHandler(this.FinishMenuItem_Click);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 52);
			this.label1.Text = "From the main game screen, select \'Settings\' to change various game options:";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(21, 61);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(152, 22);
			this.label2.Text = "- Board Size";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(21, 83);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(152, 22);
			this.label3.Text = "- Number of Players";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(21, 105);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(152, 22);
			this.label4.Text = "- Show Chains";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.label5.Location = new System.Drawing.Point(21, 127);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(152, 22);
			this.label5.Text = "- Show Options";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.label6.Location = new System.Drawing.Point(21, 149);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(152, 22);
			this.label6.Text = "- Show Unselectable Areas";
			// 
			// HelpForm6
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(176, 180);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Menu = this.mainMenu1;
			this.Name = "HelpForm6";
			this.Text = "Settings";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Returns No, the same result the scoring page's Previous item gives.
		/// </summary>
		private void PreviousMenuItem_Click(object sender, System.EventArgs e)
		{
			//go to previous page (back)
			this.DialogResult = DialogResult.No;
			this.Close();
		}

		/// <summary>
		/// Returns Cancel rather than No or Yes, so finishing the help can be told apart from
		/// stepping back or forward.
		/// </summary>
		private void FinishMenuItem_Click(object sender, System.EventArgs e)
		{
			//close
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}
