/*
 * Collects the setup for a new game in a modal dialog: board size, the type of each of up to four
 * seats, and three display toggles. The constructor copies a Configuration into the controls. The
 * read-only properties read the controls back, so a caller shows the dialog, checks its result,
 * and then reads BoardSize, Players and the Show flags. Unregistered copies are limited to 3 x 3
 * and 4 x 4 boards and two seats. Picking None for seat 3 forces seat 4 to None and disables it,
 * so seats are always filled in order.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Quasatix.Data;
using System.Collections.Generic;

namespace Quasatix
{
    /// <summary>
    /// The Ok and Cancel menu items close the form and set DialogResult to OK or Cancel.
    /// </summary>
    public class ConfigForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// CanCancel reads and writes the Enabled state of this menu item.
        /// </summary>
        private System.Windows.Forms.MenuItem _cancelMI;
        private System.Windows.Forms.MenuItem _okMI;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Bound to the list of "N x N" strings built in the constructor; BoardSize parses the
        /// selected one.
        /// </summary>
        private System.Windows.Forms.ComboBox SizeCombo;
        private System.Windows.Forms.CheckBox ProtectionCheck;
        private System.Windows.Forms.CheckBox ChainCheck;
        private System.Windows.Forms.CheckBox OffLimitsCheck;
        private System.Windows.Forms.ComboBox Player1Combo;
        private System.Windows.Forms.ComboBox Player2Combo;
        /// <summary>
        /// Index 0 is None; changing it enables or disables Player4Combo through
        /// Player3Combo_SelectedIndexChanged.
        /// </summary>
        private System.Windows.Forms.ComboBox Player3Combo;
        private System.Windows.Forms.ComboBox Player4Combo;
        private System.Windows.Forms.MainMenu mainMenu1;

        public ConfigForm(Configuration config)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // With no config the dialog shows a new Configuration's defaults.
            if (config == null)
            {
                config = new Configuration();
            }


            // The list starts at size 3, so size s sits at index s - 3. The index stays 0 (3 x 3)
            // when the configured size is not in the list.
            int selectedSize = 0;
            ArrayList sizes = new ArrayList();
            // Sizes run from 3 up to MaxBoardSize. When unregistered, the loop stops after adding
            // 4, so the list holds only 3 x 3 and 4 x 4, and a configured 6 falls back to 3 x 3.
            for (int size = 3; size <= Configuration.MaxBoardSize; ++size)
            {
                sizes.Add(string.Format("{0} x {0}", size));
                if (size == config.SquareBoardSize)
                {
                    selectedSize = size - 3;
                }
                // The break comes after the Add and the size check, so size 4 is still offered and
                // can still be preselected.
                if (!RegistrationManager.Instance.IsRegistered && size >= 4)
                {
                    break;
                }
            }
            SizeCombo.DataSource = sizes;
            // An empty list has no index 0 to select.
            if (sizes.Count > 0)
            {
                SizeCombo.SelectedIndex = selectedSize;
            }

            // For players 1 and 2, index 0 is Human and 1 is AI. Players 3 and 4 put None at index
            // 0, so their Human and AI indexes are one higher. A seat the config leaves out shows
            // the default: Human for player 1, AI for player 2.
            if (config.Players.Count > 0)
            {
                if (config.Players[0] == EPlayerType.Human)
                {
                    Player1Combo.SelectedIndex = 0;
                }
                else
                {
                    Player1Combo.SelectedIndex = 1;
                }
            }
            else
            {
                Player1Combo.SelectedIndex = 0;
            }
            if (config.Players.Count > 1)
            {
                if (config.Players[1] == EPlayerType.Human)
                {
                    Player2Combo.SelectedIndex = 0;
                }
                else
                {
                    Player2Combo.SelectedIndex = 1;
                }
            }
            else
            {
                Player2Combo.SelectedIndex = 1;
            }
            // Player 3 must be set before player 4. Setting Player3Combo fires
            // Player3Combo_SelectedIndexChanged, which resets and disables Player4Combo for None
            // and enables it otherwise; the designer leaves it disabled.
            if (RegistrationManager.Instance.IsRegistered)
            {
                if (config.Players.Count > 2)
                {
                    if (config.Players[2] == EPlayerType.Human)
                    {
                        Player3Combo.SelectedIndex = 1;
                    }
                    else
                    {
                        Player3Combo.SelectedIndex = 2;
                    }
                }
                else
                {
                    Player3Combo.SelectedIndex = 0;
                }
            }
            else
            {
                // When unregistered, seat 3 stays None and locked, and through the change handler
                // this also locks seat 4.
                Player3Combo.SelectedIndex = 0;
                Player3Combo.Enabled = false;
            }

            if (RegistrationManager.Instance.IsRegistered)
            {
                if (config.Players.Count > 3)
                {
                    if (config.Players[3] == EPlayerType.Human)
                    {
                        Player4Combo.SelectedIndex = 1;
                    }
                    else
                    {
                        Player4Combo.SelectedIndex = 2;
                    }
                }
                else
                {
                    Player4Combo.SelectedIndex = 0;
                }
            }
            else
            {
                Player4Combo.SelectedIndex = 0;
                Player4Combo.Enabled = false;
            }

            // These overwrite the designer's defaults, including the pre-checked ProtectionCheck.
            ProtectionCheck.Checked = config.ShowProtection;
            ChainCheck.Checked = config.ShowChains;
            OffLimitsCheck.Checked = config.ShowOffLimits;
        }


        /// <summary>
        /// Enables or disables the Cancel menu item; with it disabled, the dialog offers Ok only.
        /// </summary>
        public bool CanCancel
        {
            get
            {
                return _cancelMI.Enabled;
            }

            set
            {
                _cancelMI.Enabled = value;
            }
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this._cancelMI = new System.Windows.Forms.MenuItem();
            this._okMI = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.SizeCombo = new System.Windows.Forms.ComboBox();
            this.ProtectionCheck = new System.Windows.Forms.CheckBox();
            this.ChainCheck = new System.Windows.Forms.CheckBox();
            this.OffLimitsCheck = new System.Windows.Forms.CheckBox();
            this.Player1Combo = new System.Windows.Forms.ComboBox();
            this.Player2Combo = new System.Windows.Forms.ComboBox();
            this.Player3Combo = new System.Windows.Forms.ComboBox();
            this.Player4Combo = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this._cancelMI);
            this.mainMenu1.MenuItems.Add(this._okMI);
            // 
            // _cancelMI
            // 
            this._cancelMI.Text = "Cancel";
            this._cancelMI.Click += new System.EventHandler(this.CancelMenuItem_Click);
            // 
            // _okMI
            // 
            this._okMI.Text = "Ok";
            this._okMI.Click += new System.EventHandler(this.OkMenuItem_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Nina", 10F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 19);
            this.label1.Text = "Size of Board";
            // 
            // SizeCombo
            // 
            this.SizeCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SizeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SizeCombo.Font = new System.Drawing.Font("Nina", 10F, System.Drawing.FontStyle.Regular);
            this.SizeCombo.Location = new System.Drawing.Point(118, 0);
            this.SizeCombo.Name = "SizeCombo";
            this.SizeCombo.Size = new System.Drawing.Size(65, 24);
            this.SizeCombo.TabIndex = 1;
            // 
            // ProtectionCheck
            // 
            this.ProtectionCheck.Checked = true;
            this.ProtectionCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ProtectionCheck.Font = new System.Drawing.Font("Nina", 10F, System.Drawing.FontStyle.Regular);
            this.ProtectionCheck.Location = new System.Drawing.Point(8, 117);
            this.ProtectionCheck.Name = "ProtectionCheck";
            this.ProtectionCheck.Size = new System.Drawing.Size(170, 18);
            this.ProtectionCheck.TabIndex = 6;
            this.ProtectionCheck.Text = "Show Protection";
            // 
            // ChainCheck
            // 
            this.ChainCheck.Font = new System.Drawing.Font("Nina", 10F, System.Drawing.FontStyle.Regular);
            this.ChainCheck.Location = new System.Drawing.Point(8, 141);
            this.ChainCheck.Name = "ChainCheck";
            this.ChainCheck.Size = new System.Drawing.Size(170, 18);
            this.ChainCheck.TabIndex = 7;
            this.ChainCheck.Text = "Show Chains";
            // 
            // OffLimitsCheck
            // 
            this.OffLimitsCheck.Font = new System.Drawing.Font("Nina", 10F, System.Drawing.FontStyle.Regular);
            this.OffLimitsCheck.Location = new System.Drawing.Point(8, 165);
            this.OffLimitsCheck.Name = "OffLimitsCheck";
            this.OffLimitsCheck.Size = new System.Drawing.Size(170, 18);
            this.OffLimitsCheck.TabIndex = 8;
            this.OffLimitsCheck.Text = "Show Off Limits";
            // 
            // Player1Combo
            // 
            this.Player1Combo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Player1Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Player1Combo.Font = new System.Drawing.Font("Nina", 10F, System.Drawing.FontStyle.Regular);
            this.Player1Combo.Items.Add("Player 1: Human");
            this.Player1Combo.Items.Add("Player 1: AI");
            this.Player1Combo.Location = new System.Drawing.Point(3, 22);
            this.Player1Combo.Name = "Player1Combo";
            this.Player1Combo.Size = new System.Drawing.Size(180, 24);
            this.Player1Combo.TabIndex = 2;
            // 
            // Player2Combo
            // 
            this.Player2Combo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Player2Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Player2Combo.Font = new System.Drawing.Font("Nina", 10F, System.Drawing.FontStyle.Regular);
            this.Player2Combo.Items.Add("Player 2: Human");
            this.Player2Combo.Items.Add("Player 2: AI");
            this.Player2Combo.Location = new System.Drawing.Point(3, 42);
            this.Player2Combo.Name = "Player2Combo";
            this.Player2Combo.Size = new System.Drawing.Size(180, 24);
            this.Player2Combo.TabIndex = 3;
            // 
            // Player3Combo
            // 
            this.Player3Combo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Player3Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Player3Combo.Font = new System.Drawing.Font("Nina", 10F, System.Drawing.FontStyle.Regular);
            this.Player3Combo.Items.Add("Player 3: None");
            this.Player3Combo.Items.Add("Player 3: Human");
            this.Player3Combo.Items.Add("Player 3: AI");
            this.Player3Combo.Location = new System.Drawing.Point(3, 62);
            this.Player3Combo.Name = "Player3Combo";
            this.Player3Combo.Size = new System.Drawing.Size(180, 24);
            this.Player3Combo.TabIndex = 4;
            this.Player3Combo.SelectedIndexChanged += new System.EventHandler(this.Player3Combo_SelectedIndexChanged);
            // 
            // Player4Combo
            // 
            this.Player4Combo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Player4Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Player4Combo.Enabled = false;
            this.Player4Combo.Font = new System.Drawing.Font("Nina", 10F, System.Drawing.FontStyle.Regular);
            this.Player4Combo.Items.Add("Player 4: None");
            this.Player4Combo.Items.Add("Player 4: Human");
            this.Player4Combo.Items.Add("Player 4: AI");
            this.Player4Combo.Location = new System.Drawing.Point(3, 82);
            this.Player4Combo.Name = "Player4Combo";
            this.Player4Combo.Size = new System.Drawing.Size(180, 24);
            this.Player4Combo.TabIndex = 5;
            // 
            // ConfigForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(183, 197);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.SizeCombo);
            this.Controls.Add(this.Player1Combo);
            this.Controls.Add(this.Player2Combo);
            this.Controls.Add(this.Player3Combo);
            this.Controls.Add(this.Player4Combo);
            this.Controls.Add(this.ProtectionCheck);
            this.Controls.Add(this.ChainCheck);
            this.Controls.Add(this.OffLimitsCheck);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.Text = "New Game";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
            this.ResumeLayout(false);

        }
        #endregion

        public bool ShowOffLimits
        {
            get
            {
                return OffLimitsCheck.Checked;
            }
        }

        public bool ShowProtection
        {
            get
            {
                return ProtectionCheck.Checked;
            }
        }

        public bool ShowChains
        {
            get
            {
                return ChainCheck.Checked;
            }
        }

        /// <summary>
        /// Takes the text before the first space of the selected entry, so "5 x 5" gives 5. It
        /// relies on the selection the constructor makes whenever the list is not empty.
        /// </summary>
        public int BoardSize
        {
            get
            {
                string value = (string)SizeCombo.SelectedValue;
                value = value.Substring(0, value.IndexOf(' '));
                return Int32.Parse(value);
            }
        }

        /// <summary>
        /// Builds a new list in seat order from the item text. Entries ending in Human give Human,
        /// the other entries for seats 1 and 2 give AI, and a None in seat 3 or 4 adds nothing.
        /// Because seat 4 is None whenever seat 3 is, the list has 2, 3 or 4 entries with no gaps.
        /// </summary>
        public List<EPlayerType> Players
        {
            get
            {
                List<EPlayerType> players = new List<EPlayerType>();

                if (((string)Player1Combo.SelectedItem).EndsWith("Human"))
                {
                    players.Add(EPlayerType.Human);
                }
                else
                {
                    players.Add(EPlayerType.AI);
                }

                if (((string)Player2Combo.SelectedItem).EndsWith("Human"))
                {
                    players.Add(EPlayerType.Human);
                }
                else
                {
                    players.Add(EPlayerType.AI);
                }

                if (((string)Player3Combo.SelectedItem).EndsWith("Human"))
                {
                    players.Add(EPlayerType.Human);
                }
                else if (((string)Player3Combo.SelectedItem).EndsWith("AI"))
                {
                    players.Add(EPlayerType.AI);
                }

                if (((string)Player4Combo.SelectedItem).EndsWith("Human"))
                {
                    players.Add(EPlayerType.Human);
                }
                else if (((string)Player4Combo.SelectedItem).EndsWith("AI"))
                {
                    players.Add(EPlayerType.AI);
                }

                return players;
            }
        }


        /// <summary>
        /// Counts by index rather than by text, since index 0 of Player3Combo and Player4Combo is
        /// None. The result matches Players.Count because seat 4 is forced to None when seat 3 is.
        /// </summary>
        public int PlayerCount
        {
            get
            {
                if (Player3Combo.SelectedIndex == 0)
                {
                    return 2;
                }

                if (Player4Combo.SelectedIndex == 0)
                {
                    return 3;
                }

                return 4;
            }
        }
        #region Event Handlers
        /// <summary>
        /// ShowDialog returns the DialogResult set here to the caller; the Cancel handler does the
        /// same with Cancel.
        /// </summary>
        private void OkMenuItem_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelMenuItem_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Returns on a null selection, which occurs before any item is chosen. Choosing None
        /// resets seat 4 to None before disabling it, so a Human or AI never stays in seat 4 behind
        /// an empty seat 3.
        /// </summary>
        private void Player3Combo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (Player3Combo.SelectedItem == null)
            {
                return;
            }
            
            if (((string)Player3Combo.SelectedItem).EndsWith("None"))
            {
                Player4Combo.SelectedIndex = 0;
                Player4Combo.Enabled = false;
            }
            else
            {
                Player4Combo.Enabled = true;
            }
        }
        #endregion

        private void ConfigForm_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
