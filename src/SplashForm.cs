/*
 * Shows a full-screen, borderless, topmost splash image and closes itself after five seconds. On
 * load and on every resize, the picture is fitted to the form width less a 5-pixel margin on each
 * side, keeping its aspect ratio. If that makes it taller than the form, it is shrunk to the form
 * height less 80 and placed 40 pixels from the top, centered across. MainForm listens for this
 * form's closing to start game setup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Quasatix
{
	public class SplashForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		public SplashForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this._picture1 = new System.Windows.Forms.PictureBox();
			this._timer = new System.Windows.Forms.Timer();
			this.SuspendLayout();
			// 
			// _picture1
			// 
			this._picture1.Image = ((System.Drawing.Image)(resources.GetObject("_picture1.Image")));
			this._picture1.Location = new System.Drawing.Point(0, 0);
			this._picture1.Name = "_picture1";
			this._picture1.Size = new System.Drawing.Size(320, 240);
			this._picture1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// _timer
			// 
			this._timer.Enabled = true;
			this._timer.Interval = 5000;
			this._timer.Tick += new System.EventHandler(this._timer_Tick);
			// 
			// SplashForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(103)), ((System.Byte)(41)));
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this._picture1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "SplashForm";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.SplashForm_Resize);
			this.Load += new System.EventHandler(this.SplashForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.PictureBox _picture1;
		private System.Windows.Forms.Timer _timer;

		private void SplashForm_Load(object sender, System.EventArgs e)
		{
			// Example: a 240-wide form and the 320 x 240 picture give ratio 230 / 320 = 0.71875.
			// The picture becomes 230 x 172 and, since it fits in height, sits at x 5 and is
			// centered vertically.
			decimal ratio = ((decimal)(this.Width - 5 - 5)) / _picture1.Width;
			_picture1.Width = (int)(ratio * _picture1.Width);
			_picture1.Height = (int)(ratio * _picture1.Height);

			//Center Vertically (or top)
			if (_picture1.Height > Height)
			{
				ratio = ((decimal)(Height - 80)) / _picture1.Height;
				_picture1.Width = (int)(ratio * _picture1.Width);
				_picture1.Height = (int)(ratio * _picture1.Height);
				_picture1.Location = new Point((this.Width - _picture1.Width) / 2, 40);
			}
			else
			{
				_picture1.Location = new Point(5, (Height - _picture1.Height) / 2);
			}
		}

		/// <summary>
		/// Closing after 5000 ms fires MainForm's Closing handler, which starts new-game setup. The
		/// timer stops first, so it closes the form once.
		/// </summary>
		private void _timer_Tick(object sender, System.EventArgs e)
		{
			_timer.Enabled = false;
			Close();
		}

		private void SplashForm_Resize(object sender, System.EventArgs e)
		{
			// This is the same fit as at load, computed from the picture's current size, so each
			// resize scales from the previous result.
			decimal ratio = ((decimal)(Width - 5 - 5)) / _picture1.Width;
			_picture1.Width = (int)(ratio * _picture1.Width);
			_picture1.Height = (int)(ratio * _picture1.Height);

			//Center Vertically (or top)
			if (_picture1.Height > Height)
			{
				ratio = ((decimal)(Height - 80)) / _picture1.Height;
				_picture1.Width = (int)(ratio * _picture1.Width);
				_picture1.Height = (int)(ratio * _picture1.Height);
				_picture1.Location = new Point((this.Width - _picture1.Width) / 2, 40);
			}
			else
			{
				_picture1.Location = new Point(5, (Height - _picture1.Height) / 2);
			}
		}
	}
}
