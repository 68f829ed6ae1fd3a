/*
 * Hosts the game board and menu, and drives play through a GameManager that is replaced for each
 * new game. On load it shows a splash or registration form; closing that form starts a setup
 * dialog that cannot be cancelled, and later setups come from the New Game menu. Keys, clicks and
 * menu items forward to the current GameManager, and each handler that needs one returns early
 * while none exists. The manager reports back through BoardDirty, which invalidates the form so
 * Paint asks its Visualizer to draw; TurnChanged, which updates Undo; and GameOver, which shows
 * the final scores.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasatix.Data;
using System.Collections.Generic;

namespace Quasatix
{
	public class MainForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem _exitMI;
		private System.Windows.Forms.MenuItem _aboutMI;
        /// <summary>
        /// Null until the first setup dialog is accepted. Each later accepted setup disposes it and
        /// replaces it.
        /// </summary>
        private GameManager _gameManager;
        private MenuItem UndoMenuItem;
        private MenuItem menuItem2;
        private MenuItem NewGameMenuItem;
        private MenuItem ScoreMenuItem;
        private MenuItem PassMenuItem;
        private MenuItem menuItem6;
        private MenuItem SettingsMenuItem;
        private MenuItem HelpMenuItem;

        /// <summary>
        /// Used with BeginInvoke to re-post these calls onto the form's UI thread.
        /// </summary>
        private delegate void BoardDirtyDel();
        private delegate void NewGameDel(bool canCancel);
        private delegate void OpenSplashDel(Form form);

		public MainForm()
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
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.UndoMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.NewGameMenuItem = new System.Windows.Forms.MenuItem();
            this.ScoreMenuItem = new System.Windows.Forms.MenuItem();
            this.PassMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.SettingsMenuItem = new System.Windows.Forms.MenuItem();
            this.HelpMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this._exitMI = new System.Windows.Forms.MenuItem();
            this._aboutMI = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.UndoMenuItem);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // UndoMenuItem
            // 
            this.UndoMenuItem.Text = "Undo";
            this.UndoMenuItem.Click += new System.EventHandler(this.UndoMenuItem_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.NewGameMenuItem);
            this.menuItem2.MenuItems.Add(this.ScoreMenuItem);
            this.menuItem2.MenuItems.Add(this.PassMenuItem);
            this.menuItem2.MenuItems.Add(this.menuItem6);
            this.menuItem2.MenuItems.Add(this.SettingsMenuItem);
            this.menuItem2.MenuItems.Add(this.HelpMenuItem);
            this.menuItem2.MenuItems.Add(this._aboutMI);
            this.menuItem2.MenuItems.Add(this.menuItem3);
            this.menuItem2.MenuItems.Add(this._exitMI);
            this.menuItem2.Text = "Menu";
            // 
            // NewGameMenuItem
            // 
            this.NewGameMenuItem.Text = "New Game";
            this.NewGameMenuItem.Click += new System.EventHandler(this.NewGameMenuItem_Click);
            // 
            // ScoreMenuItem
            // 
            this.ScoreMenuItem.Text = "Score";
            this.ScoreMenuItem.Click += new System.EventHandler(this.ScoreMenuItem_Click);
            // 
            // PassMenuItem
            // 
            this.PassMenuItem.Text = "Pass";
            this.PassMenuItem.Click += new System.EventHandler(this.PassMenuItem_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "-";
            // 
            // SettingsMenuItem
            // 
            this.SettingsMenuItem.Text = "Settings";
            this.SettingsMenuItem.Click += new System.EventHandler(this.SettingsMenuItem_Click);
            // 
            // HelpMenuItem
            // 
            this.HelpMenuItem.Text = "Help";
            this.HelpMenuItem.Click += new System.EventHandler(this.HelpMenuItem_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // _exitMI
            // 
            this._exitMI.Text = "Exit";
            this._exitMI.Click += new System.EventHandler(this._exitMI_Click);
            // 
            // _aboutMI
            // 
            this._aboutMI.Text = "About";
            this._aboutMI.Click += new System.EventHandler(this._aboutMI_Click);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "MainForm";
            this.Text = "Quasatix";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
            this.Click += new System.EventHandler(this.MainForm_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);

		}
		#endregion


        /// <summary>
        /// Off the UI thread it re-posts itself with BeginInvoke and returns. On the UI thread it
        /// hooks the form's Closing event to NewGame before showing the form modelessly, so closing
        /// the splash or registration form starts game setup.
        /// </summary>
        private void OpenSplash(Form form)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new OpenSplashDel(OpenSplash), new object[] { form });
            }
            else
            {
                form.Closing += NewGame;
                form.Show();
            }
        }


        private void MainForm_Load(object sender, EventArgs e)
        {
            Form form;
            if (RegistrationManager.Instance.IsRegistered)
            {
                form = new SplashForm();
            }
            else
            {
                form = new RegistrationForm();
            }

            // BeginInvoke runs OpenSplash from the message loop after Load returns, not inside
            // Load.
            BeginInvoke(new OpenSplashDel(OpenSplash), new object[] {form});
        }


        /// <summary>
        /// Arrow keys move the board cursor and Return acts as a click at the cursor, each marked
        /// handled. Other keys pass through.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (_gameManager == null)
            {
                return;
            }

            if (e.KeyCode == Keys.Up)
            {
                _gameManager.MoveCursor(Keys.Up);
                e.Handled = true;
            }
            if (e.KeyCode == Keys.Down)
            {
                _gameManager.MoveCursor(Keys.Down);
                e.Handled = true;
            }
            if (e.KeyCode == Keys.Left)
            {
                _gameManager.MoveCursor(Keys.Left);
                e.Handled = true;
            }
            if (e.KeyCode == Keys.Right)
            {
                _gameManager.MoveCursor(Keys.Right);
                e.Handled = true;
            }
            if (e.KeyCode == Keys.Return)
            {
                _gameManager.OnClick();
                e.Handled = true;
            }
        }


		private void MainForm_Paint(object sender, PaintEventArgs e)
		{
			// Nothing is painted until the first game exists.
			if (_gameManager == null)
			{
				return;
			}

			try
			{
                // A drawing error is shown in a message box instead of being thrown out of the
                // Paint handler.
                _gameManager.Visualizer.DrawTo(e.Graphics);
			}
			catch (Exception ex)
			{
				ShowMessage("Error", ex.Message);
			}
		}


		private void SettingsMenuItem_Click(object sender, System.EventArgs e)
		{
			if (_gameManager == null)
			{
				return;
			}

			// Hands the running game's Configuration to OptionsForm and redraws only when the
			// dialog returns OK.
			OptionsForm optionsForm = new OptionsForm(_gameManager.State.Configuration);
			DialogResult result = optionsForm.ShowDialog();
			if (result == DialogResult.OK)
			{
				_gameManager.Redraw();
			}
		}

		private void NewGameMenuItem_Click(object sender, System.EventArgs e)
		{
			NewGame(true);
		}


		private void ScoreMenuItem_Click(object sender, System.EventArgs e)
		{
            if (_gameManager == null)
            {
                return;
            }

            Dictionary<Player, int> scores = Utility.ScoreBoard(_gameManager.State, _gameManager.State.Configuration.ScoreExponent);
            ShowScoreBoard("Scores", scores);
		}

		private void HelpMenuItem_Click(object sender, System.EventArgs e)
		{
            // Walks the modal help pages as a pager: Yes moves forward, No moves back, Cancel
            // leaves. Stepping past the last page (Yes on page 6 takes i from 5 to 6) or before
            // the first (No on page 1) also ends the loop. Any other result shows the same page
            // again.
            Form[] pages = new Form[] { new HelpForm1(), new HelpForm2(), new HelpForm3(), new HelpForm4(), new HelpForm5(), new HelpForm6() };
            for (int i = 0; i < pages.Length; )
            {
                switch (pages[i].ShowDialog())
                {
                    case DialogResult.Cancel:
                        return;

                    case DialogResult.Yes:
                        if (++i > pages.Length - 1)
                        {
                            return;
                        }
                        break;

                    case DialogResult.No:
                        if (--i < 0)
                        {
                            return;
                        }
                        break;
                }
            }
		}

		private void PassMenuItem_Click(object sender, System.EventArgs e)
		{
            if (_gameManager == null)
            {
                return;
            }

            _gameManager.OnPass();
		}

        private void UndoMenuItem_Click(object sender, EventArgs e)
        {
            if (_gameManager == null)
            {
                return;
            }

            _gameManager.OnUndo();
        }

		private void MainForm_Click(object sender, System.EventArgs e)
		{
            if (_gameManager == null)
            {
                return;
            }

            // Passes the client area's origin in screen coordinates along with the screen mouse
            // position, so the manager can place the click relative to the board.
            Point surface = PointToScreen(Point.Empty);
            _gameManager.OnClick(Control.MousePosition.X, Control.MousePosition.Y, surface.X, surface.Y);
		}

		private void _exitMI_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		private void _aboutMI_Click(object sender, EventArgs e)
		{
			AboutForm aboutForm = new AboutForm();
			aboutForm.ShowDialog();
		}

		/// <summary>
		/// Handles the splash or registration form's Closing event. It posts NewGame(false) instead
		/// of calling it, so setup runs after the closing handler returns, and it disallows Cancel
		/// because no game exists yet.
		/// </summary>
		private void NewGame(object sender, System.EventArgs e)
		{
			BeginInvoke(new MainForm.NewGameDel(NewGame), new object[] {false});
		}

		/// <summary>
		/// A new Configuration makes the dialog start from defaults, not from the current game's
		/// settings. On Cancel, any current game keeps running untouched. Only after OK is the old
		/// manager disposed and replaced, and its events are wired before StartGame runs.
		/// </summary>
		private void NewGame(bool canCancel)
		{
            Configuration config = new Configuration();

			ConfigForm configForm = new ConfigForm(config);
            configForm.CanCancel = canCancel;
			DialogResult result = configForm.ShowDialog();
			if (result == DialogResult.Cancel)
			{
				return;
			}

            config.Players = configForm.Players;
            config.SquareBoardSize = configForm.BoardSize;
            config.ShowProtection = configForm.ShowProtection;
            config.ShowChains = configForm.ShowChains;
            config.ShowOffLimits = configForm.ShowOffLimits;

            if (_gameManager != null)
            {
                _gameManager.Dispose();
            }

            _gameManager = new GameManager(this, new GameState(config));
            _gameManager.BoardDirty += new Quasatix.BoardDirtyDel(_gameManager_BoardDirty);
            _gameManager.TurnChanged += new TurnChangeDel(_gameManager_TurnChanged);
            _gameManager.GameOver += new GameOverDel(_gameManager_GameOver);

            _gameManager.StartGame();
		}

		/// <summary>
		/// Writes one line per player in State.Players order, numbered from 1. Players missing from
		/// scores are added to the passed dictionary with 0, so the caller's dictionary is changed.
		/// </summary>
		private void ShowScoreBoard(string title, Dictionary<Player, int> scores)
		{
			string scoreBoard = "";

			foreach (Player player in _gameManager.State.Players)
			{
				if (!scores.ContainsKey(player))
				{
					scores.Add(player, 0);
				}

				scoreBoard += string.Format("Player {0}: {1}\n", player.Number + 1, scores[player]);
			}

			ShowMessage(title, scoreBoard);
		}

		private static void ShowMessage(string title, string message)
		{
			MessageBox.Show(message, title);
		}

		/// <summary>
		/// isWatch is true when no player is Human. The first time (ShowedGameOver false), a game
		/// with a human asks through GameOverForm, while an all-AI game proceeds as if Yes; Yes
		/// fills in the board and shows the final scores. ShowedGameOver is set either way, so the
		/// prompt appears once, and later calls show scores again only when the board is full.
		/// </summary>
		private void _gameManager_GameOver()
		{
            bool isWatch = true;
			foreach (Player player in _gameManager.State.Players)
			{
				if (player.Type == EPlayerType.Human)
				{
                    isWatch = false;
					break;
				}
			}

			if (_gameManager.State.ShowedGameOver)
			{
				if (Utility.BoardFull(_gameManager.State.Board))
				{
					Dictionary<Player, int> scores = Utility.ScoreBoard(_gameManager.State, _gameManager.State.Configuration.ScoreExponent);
					ShowScoreBoard("Game Over", scores);
					_gameManager.State.ShowedFinalGameOver = true;
				}
			}
			else
			{
				DialogResult result = DialogResult.Yes;
                if (!isWatch)
				{
					GameOverForm gameOverForm = new GameOverForm();
					result = gameOverForm.ShowDialog();
                }

				if (result == DialogResult.Yes)
				{
					_gameManager.FillInBoard();
					Dictionary<Player, int> scores = Utility.ScoreBoard(_gameManager.State, _gameManager.State.Configuration.ScoreExponent);
					ShowScoreBoard("Game Over", scores);
					_gameManager.State.ShowedFinalGameOver = true;
				}

				_gameManager.State.ShowedGameOver = true;
			}
		}

		private void _gameManager_TurnChanged(int activePlayer)
		{
            // Undo is enabled only once at least one move has been made.
            UndoMenuItem.Enabled = _gameManager.State.MovesMade > 0;
		}

		private void _gameManager_BoardDirty()
		{
			// When raised off the UI thread, the call is re-posted to it. Invalidate then queues a
			// Paint that draws the board.
			if (InvokeRequired)
			{
				BeginInvoke(new BoardDirtyDel(_gameManager_BoardDirty));
			}
			else
			{
				Invalidate();
			}
        }
    }
}
