using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasatix
{
	/// <summary>
	/// Edits the Configuration passed in, not a copy, so Ok changes settings for whoever holds that
	/// instance; Cancel changes nothing.
	/// </summary>
	public class OptionsForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;

		private readonly Configuration _config;
		private System.Windows.Forms.MenuItem _cancelMI;
		private System.Windows.Forms.MenuItem _okMI;
		private System.Windows.Forms.CheckBox _protectionChk;
		private System.Windows.Forms.CheckBox _chainChk;
		private System.Windows.Forms.CheckBox _offLimitsChk;

		public OptionsForm(Configuration config)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These overwrite the designer's defaults, so the boxes always open with the current
			// settings.
			_config = config;
			_protectionChk.Checked = config.ShowProtection;
			_chainChk.Checked = config.ShowChains;
			_offLimitsChk.Checked = config.ShowOffLimits;
		}

		private void _okMI_Click(object sender, System.EventArgs e)
		{
			// Settings are written only here; closing the form any other way keeps the old values.
			_config.ShowProtection = _protectionChk.Checked;
			_config.ShowOffLimits = _offLimitsChk.Checked;
			_config.ShowChains = _chainChk.Checked;

			DialogResult = DialogResult.OK;
			Close();
		}

		private void _cancelMI_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this._protectionChk = new System.Windows.Forms.CheckBox();
			this._chainChk = new System.Windows.Forms.CheckBox();
			this._offLimitsChk = new System.Windows.Forms.CheckBox();
			this._cancelMI = new System.Windows.Forms.MenuItem();
			this._okMI = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this._cancelMI);
			this.mainMenu1.MenuItems.Add(this._okMI);
			// 
			// _protectionChk
			// 
			this._protectionChk.Checked = true;
			this._protectionChk.CheckState = System.Windows.Forms.CheckState.Checked;
			this._protectionChk.Font = new System.Drawing.Font("Nina", 10F, System.Drawing.FontStyle.Regular);
			this._protectionChk.Location = new System.Drawing.Point(3, 3);
			this._protectionChk.Name = "_protectionChk";
			this._protectionChk.Size = new System.Drawing.Size(170, 18);
			this._protectionChk.TabIndex = 9;
			this._protectionChk.Text = "Show Protection";
			// 
			// _chainChk
			// 
			this._chainChk.Font = new System.Drawing.Font("Nina", 10F, System.Drawing.FontStyle.Regular);
			this._chainChk.Location = new System.Drawing.Point(3, 27);
			this._chainChk.Name = "_chainChk";
			this._chainChk.Size = new System.Drawing.Size(170, 18);
			this._chainChk.TabIndex = 10;
			this._chainChk.Text = "Show Chains";
			// 
			// _offLimitsChk
			// 
			this._offLimitsChk.Font = new System.Drawing.Font("Nina", 10F, System.Drawing.FontStyle.Regular);
			this._offLimitsChk.Location = new System.Drawing.Point(3, 51);
			this._offLimitsChk.Name = "_offLimitsChk";
			this._offLimitsChk.Size = new System.Drawing.Size(170, 18);
			this._offLimitsChk.TabIndex = 11;
			this._offLimitsChk.Text = "Show Off Limits";
			// 
			// _cancelMI
			// 
			this._cancelMI.Text = "Cancel";
			this._cancelMI.Click += new System.EventHandler(this._cancelMI_Click);
			// 
			// _okMI
			// 
			this._okMI.Text = "Ok";
			this._okMI.Click += new System.EventHandler(this._okMI_Click);
			// 
			// OptionsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(199, 84);
			this.Controls.Add(this._protectionChk);
			this.Controls.Add(this._chainChk);
			this.Controls.Add(this._offLimitsChk);
			this.Menu = this.mainMenu1;
			this.Name = "OptionsForm";
			this.Text = "Options";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
