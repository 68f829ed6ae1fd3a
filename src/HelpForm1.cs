using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasatix {
	/// <summary>
	/// First help page. Cancel leaves help, and Yes goes on to the next page.
	/// </summary>
	public class HelpForm1 : System.Windows.Forms.Form {
		private System.Windows.Forms.MenuItem ExitMenuItem;
		private System.Windows.Forms.MenuItem NextMenuItem;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MainMenu mainMenu1;

		public HelpForm1() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpForm1));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.ExitMenuItem = new System.Windows.Forms.MenuItem();
			this.NextMenuItem = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.ExitMenuItem);
			this.mainMenu1.MenuItems.Add(this.NextMenuItem);
			// 
			// ExitMenuItem
			// 
			this.ExitMenuItem.Text = "Exit Help";
			this.ExitMenuItem.Click += new System.EventHandler(this.ExitMenuItem_Click);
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
			// HelpForm1
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(176, 180);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "HelpForm1";
			this.Text = "Quasatix Overview";
			this.ResumeLayout(false);

		}
	
		private void ExitMenuItem_Click(object sender, System.EventArgs e) {
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void NextMenuItem_Click(object sender, System.EventArgs e) {
			DialogResult = DialogResult.Yes;
			Close();
		}
	}
}
