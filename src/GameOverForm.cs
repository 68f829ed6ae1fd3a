using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Quasatix
{
	/// <summary>
	/// Summary description for GameOverForm.
	/// </summary>
	public class GameOverForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuItem NoMenuItem;
		private System.Windows.Forms.MenuItem YesMenuItem;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MainMenu mainMenu1;

		public GameOverForm()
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
			this.label1 = new System.Windows.Forms.Label();
			this.NoMenuItem = new System.Windows.Forms.MenuItem();
			this.YesMenuItem = new System.Windows.Forms.MenuItem();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.NoMenuItem);
			this.mainMenu1.MenuItems.Add(this.YesMenuItem);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 12);
			this.label1.Size = new System.Drawing.Size(136, 118);
			this.label1.Text = "The game is over, would you like the protected areas to be automatically selected" +
				"?";
			// 
			// NoMenuItem
			// 
			this.NoMenuItem.Text = "No";
			this.NoMenuItem.Click += new System.EventHandler(this.NoMenuItem_Click);
			// 
			// YesMenuItem
			// 
			this.YesMenuItem.Text = "Yes";
			this.YesMenuItem.Click += new System.EventHandler(this.YesMenuItem_Click);
			// 
			// GameOverForm
			// 
			this.ClientSize = new System.Drawing.Size(176, 180);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Text = "Game Over";
		}
		#endregion

		/// <summary>
		/// No declines automatic selection of protected areas. The caller acts on DialogResult.
		/// </summary>
		private void NoMenuItem_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.No;
			this.Close();
		}

		/// <summary>
		/// Yes asks the caller to select the protected areas automatically. The form itself changes
		/// no game state.
		/// </summary>
		private void YesMenuItem_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Yes;
			this.Close();
		}
	}
}
