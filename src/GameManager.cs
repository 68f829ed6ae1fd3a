using System;
using System.Windows.Forms;
using Quasatix.Data;

namespace Quasatix
{
	/// <summary>
	/// Handles turns: it applies moves, raises events and runs the computer player from a UI timer.
	/// </summary>
	public class GameManager : IDisposable
	{
		private readonly Quasatix.Data.GameState _state;
		private readonly GameVisualizer _visualizer;

		private System.Windows.Forms.Timer _aiTimer;

		/// <summary>
		/// GameOver() - Raised when a move leaves the game over.
		/// </summary>
		public event GameOverDel GameOver;

		/// <summary>
		/// BoardDirty() - Raised when the Visualizer reports the board was invalidated.
		/// </summary>
		public event BoardDirtyDel BoardDirty;

		public event TurnChangeDel TurnChanged;

		public GameManager(Form owner, GameState state)
		{
			_state = state;

			// Any board already in the state is replaced with a default board of the configured
			// size.
			_state.Board = Utility.CreateDefaultBoard(_state.Configuration.SquareBoardSize);

			_visualizer = new GameVisualizer();
			_visualizer.Initialize(_state, owner, Configuration.TabDivisor);

			_visualizer.BoardDirty += new BoardDirtyDel(_visualizer_BoardDirty);
		}

		private void _visualizer_BoardDirty() {
			// Redirect the board dirty call
			if (BoardDirty != null) {
				BoardDirty();
			}
		}

		public void StartGame() {
			// The board was drawn before the form attached its handlers, so it gets the first
			// board change and turn here.
			_visualizer_BoardDirty();
			RaiseTurnChanged();

			// Covers the case where the computer moves first; nothing is started on a full board.
			if(_state.CurrentPlayer.Type == EPlayerType.AI && !Utility.BoardFull(_state.Board))
				StartAITimer();
		}

		public void OnClick() {
			// As with a tap, Return takes an area only on a human's turn.
			if(_state.CursorLocation >= 0 && _state.CurrentPlayer.Type == EPlayerType.Human) {
				OnClick(_state.CursorLocation);
			}
		}
		
		public void OnClick(int id) {
			Area area = _state.Board.Areas[id];
			Player currentPlayer = _state.CurrentPlayer;

			if(area.Owner == null) {
				// A move counts only on an unowned area that is unprotected or protected by the
				// mover. Otherwise nothing changes, but the timer check below still runs.
				if(area.Protectors.Count == 0 || area.ProtectedBy(currentPlayer)) {

					// The cursor moves before the area is taken and the turn passes.
					_visualizer.MoveCursorTo(id);
					Utility.AreaTaken(area, currentPlayer);
					_state.PlayerMoved(id);
					RaiseTurnChanged();

					CheckGameOver();
				}
			}

			if(_state.CurrentPlayer.Type == EPlayerType.AI && !Utility.BoardFull(_state.Board))
				StartAITimer();
		}

		public void OnClick(int x, int y, int lx, int ly) {
			Player currentPlayer = _state.CurrentPlayer;

			if(currentPlayer.Type == EPlayerType.Human) {
				int id = _visualizer.CalculateAreaClicked(x, y, lx, ly);

				if(id >= 0) {
					OnClick(id);
				}
			}
		}

		public void OnPass() {
			if(_state.CurrentPlayer.Type == EPlayerType.Human) {
				Pass();
			}
		}
		
		/// <summary>
		/// int.MinValue from UndoMove means nothing was undone, so no event fires and no flag is
		/// reset.
		/// </summary>
		public void OnUndo() {
			int id = _state.UndoMove();

			if(id != int.MinValue) {
				// A computer move still pending was meant for the turn that was just taken back.
				StopAITimer();

				RaiseTurnChanged();

				_state.ShowedFinalGameOver = false;

				// The game-over flag is cleared only if the undo really reopened the board.
				if(!Utility.GameOver(_state.Board))
					_state.ShowedGameOver = false;
			}
		}

		public void FillInBoard() {
			Utility.CompleteBoard(_state.Board);
			_visualizer.Redraw();
		}

		public void Redraw() {
			_visualizer.Redraw();
		}

		public void MoveCursor(Keys key) {
			_visualizer.MoveCursor(key);
		}
		
		public void OnNewGame(Configuration config)  {
		}

		#region Properties follow
		public GameVisualizer Visualizer {
			get {
				return _visualizer;
			}
		}

		public GameState State {
			get {
				return _state;
			}
		}

		#endregion

		#region Helpers

		private void RaiseTurnChanged() {
			if(TurnChanged != null)
				TurnChanged(_state.CurrentPlayer.Number);
		}

		/// <summary>
		/// Passes the current player's turn, a human's or the computer's, and starts the next
		/// computer's timer.
		/// </summary>
		private void Pass() {
			_state.PlayerPassed();
			RaiseTurnChanged();

			if(_state.CurrentPlayer.Type == EPlayerType.AI && !Utility.BoardFull(_state.Board))
				StartAITimer();
		}

		private void CheckGameOver() {
			if(Utility.GameOver(_state.Board) && GameOver != null)
				GameOver();
		}

		private void StartAITimer() {
			// Keeps a second pending timer from making the computer move twice.
			if(_aiTimer != null)
				return;

			_aiTimer = new System.Windows.Forms.Timer();

			_aiTimer.Interval = 500; // The computer moves half a second after its turn begins.
			_aiTimer.Tick += new EventHandler(AIMove);
			_aiTimer.Enabled = true;
		}

		private void StopAITimer() {
			if(_aiTimer != null) {
				_aiTimer.Dispose();
				_aiTimer = null;
			}
		}

		/// <summary>
		/// The timer fires once. It is cleared before moving because OnClick may need to start a
		/// new one for the next computer turn.
		/// </summary>
		private void AIMove(object sender, EventArgs e) {
			StopAITimer();

			Area move = AI.Instance.FindMove(_state);

			if(move != null) {
				// A move whose Id is int.MinValue is skipped, so no area is taken.
				if(move.Id != int.MinValue) {
					OnClick(move.Id);
				}
			} else {
				Pass();
			}
		}
		#endregion

		public void Dispose() {
			_visualizer.Dispose();

			// A pending computer move is cancelled with the manager.
			StopAITimer();
		}
	}
}
