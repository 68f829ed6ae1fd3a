/*
 * Shows a screen that counts down before it reveals a Continue button, and skips the wait once a
 * code is accepted. The timer fires every second. _remaining starts at int.MinValue as a
 * not-yet-started marker, and both the timer and the code box drive it toward zero.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;

#endregion

namespace Quasatix {
public class RegistrationForm : Form
{


#region Class Member Declarations

	private System.ComponentModel.IContainer components = null;
	private MainMenu mainMenu1;
	private PictureBox _picture;
	private Label _codeLabel;
	private TextBox _codeBox;
	private Label _pleaseMessage;
	private Label _countdown;
	private Timer _timer;
	private Button _continueButton;

#endregion

	private int _remaining = int.MinValue;

	public RegistrationForm() {
		InitializeComponent();
	}

	/// <summary>
	/// Centers every control horizontally and stacks them down the form. The Continue button reuses
	/// the countdown's row because the two are never shown together.
	/// </summary>
	private void RegistrationForm_Resize(object sender, EventArgs e) {
		_picture.Location = new System.Drawing.Point(
			(this.Width - _picture.Width) / 2,
			1);
		_codeLabel.Location = new System.Drawing.Point(
			(this.Width - _codeLabel.Width)/2,
			_picture.Location.Y + _picture.Height + 5);
		_codeBox.Location = new Point(
			(this.Width - _codeBox.Width)/2,
			_codeLabel.Location.Y + _codeLabel.Height);
		_pleaseMessage.Location = new Point(
			(this.Width - _pleaseMessage.Width)/2,
			_codeBox.Location.Y + _codeBox.Height + 5);
		_countdown.Location = new System.Drawing.Point(
			(this.Width - _countdown.Width)/2,
			_pleaseMessage.Location.Y + _pleaseMessage.Height + 3);
		_continueButton.Location = new Point(
			(this.Width - _continueButton.Width)/2,
			_countdown.Location.Y);
	}

	private void _codeBox_TextChanged(object sender, EventArgs e) {
		try {
			string code = _codeBox.Text;
			// Once RegistrationManager accepts the code, setting _remaining to 0 makes the next
			// tick reveal the button.
			if (RegistrationManager.Instance.CodeSubmitted(code)) {
				_continueButton.Text = "Thank You!";
				_remaining = 0;
			}
		} catch(Exception) {
			// suppress any errors
		}
	}

	private void _timer_Tick(object sender, EventArgs e) {
		try {
			// The first tick sets 5 and the next five ticks count down to 0. The seventh tick,
			// about seven seconds after start, hides the countdown and shows Continue.
			if (_remaining == int.MinValue) {
				// set inital count of wait seconds
				_remaining = 5;
				_countdown.Text = string.Format("Please wait {0} more seconds", _remaining);
			} else if (_remaining > 0) {
				--_remaining;
				_countdown.Text = string.Format("Please wait {0} more seconds", _remaining);
			} else {
				// time is up, make buttons active
				_timer.Enabled = false;
				_countdown.Visible = false;
				_continueButton.Visible = true;
			}			
		} catch (Exception) {
			// suppress errors
		}
	}

	private void _continueButton_Click(object sender, EventArgs e) {
		this.Close();
	}

	private void RegistrationForm_Load(object sender, EventArgs e) {
		// With an owner name set, the designer message gets the name as a prefix; without one, the
		// message is replaced by a request to set it.
		if (Microsoft.WindowsMobile.Status.SystemState.OwnerName == String.Empty) {
			_pleaseMessage.Text = "Please set this device's Owner Name so that you can register.";
		} else {
			_pleaseMessage.Text = string.Format("{0}, {1}", Microsoft.WindowsMobile.Status.SystemState.OwnerName, _pleaseMessage.Text);
		}
	}


#region Clean Up Code

	// Clean up any resources being used.
	protected override void Dispose( bool disposing )
	{
		if( disposing && components != null )
			components.Dispose();

		base.Dispose( disposing );
	}

#endregion


	private void InitializeComponent()
	{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this._picture = new System.Windows.Forms.PictureBox();
			this._codeLabel = new System.Windows.Forms.Label();
			this._codeBox = new System.Windows.Forms.TextBox();
			this._pleaseMessage = new System.Windows.Forms.Label();
			this._countdown = new System.Windows.Forms.Label();
			this._timer = new System.Windows.Forms.Timer();
			this._continueButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _picture
			// 
			this._picture.Image = ((System.Drawing.Image)(resources.GetObject("_picture.Image")));
			this._picture.Location = new System.Drawing.Point(36, 3);
			this._picture.Name = "_picture";
			this._picture.Size = new System.Drawing.Size(160, 120);
			this._picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// _codeLabel
			// 
			this._codeLabel.Location = new System.Drawing.Point(36, 131);
			this._codeLabel.Name = "_codeLabel";
			this._codeLabel.Size = new System.Drawing.Size(160, 24);
			this._codeLabel.Text = "Registration Code:";
			// 
			// _codeBox
			// 
			this._codeBox.Location = new System.Drawing.Point(36, 148);
			this._codeBox.Name = "_codeBox";
			this._codeBox.Size = new System.Drawing.Size(160, 21);
			this._codeBox.TabIndex = 2;
			this._codeBox.WordWrap = false;
			this._codeBox.TextChanged += new System.EventHandler(this._codeBox_TextChanged);
			// 
			// _pleaseMessage
			// 
			this._pleaseMessage.Location = new System.Drawing.Point(23, 177);
			this._pleaseMessage.Name = "_pleaseMessage";
			this._pleaseMessage.Size = new System.Drawing.Size(173, 62);
			this._pleaseMessage.Text = "please register.   By doing so you will avoid this message and more game options " +
				"will enabled.";
			// 
			// _countdown
			// 
			this._countdown.Location = new System.Drawing.Point(36, 239);
			this._countdown.Name = "_countdown";
			this._countdown.Size = new System.Drawing.Size(160, 24);
			// 
			// _timer
			// 
			this._timer.Enabled = true;
			this._timer.Interval = 1000;
			this._timer.Tick += new System.EventHandler(this._timer_Tick);
			// 
			// _continueButton
			// 
			this._continueButton.Location = new System.Drawing.Point(77, 271);
			this._continueButton.Name = "_continueButton";
			this._continueButton.Size = new System.Drawing.Size(100, 20);
			this._continueButton.TabIndex = 5;
			this._continueButton.Text = "Continue";
			this._continueButton.Visible = false;
			this._continueButton.Click += new System.EventHandler(this._continueButton_Click);
			// 
			// RegistrationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this._continueButton);
			this.Controls.Add(this._countdown);
			this.Controls.Add(this._pleaseMessage);
			this.Controls.Add(this._codeBox);
			this.Controls.Add(this._codeLabel);
			this.Controls.Add(this._picture);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.Name = "RegistrationForm";
			this.Text = "Quasatix";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.RegistrationForm_Resize);
			this.Load += new System.EventHandler(this.RegistrationForm_Load);
			this.ResumeLayout(false);

	}
}

}
