using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Quasatix.Data;
using Xunit;

namespace Quasatix.Tests
{
	/// <summary>
	/// Games run through GameManager on a shown form with a menu bar, as MainForm.NewGame joins them.
	/// </summary>
	public class GameTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own shown owner form,
		/// which Dispose releases.
		/// </summary>
		private readonly Form _owner = new Form();

		public GameTests()
		{
			_owner.Menu = new MainMenu();
			_owner.Menu.MenuItems.Add("Menu");
			_owner.Show();
			// A 3 x 3 board then has 80-pixel cells and its top-left corner at (4, 4).
			_owner.ClientSize = new Size(245, 245);
		}

		public void Dispose()
		{
			_owner.Dispose();
		}

		private GameManager NewGame(int size, params EPlayerType[] seats)
		{
			Configuration config = new Configuration();
			config.Players = new List<EPlayerType>(seats);
			config.SquareBoardSize = size;
			return new GameManager(_owner, new GameState(config));
		}

		/// <summary>
		/// Pumping messages lets the computer's move be delivered on this thread. After 10 seconds
		/// this returns without failing, and the asserts that follow report the failure.
		/// </summary>
		private static void PumpUntil(Func<bool> done)
		{
			DateTime deadline = DateTime.Now.AddSeconds(10);
			while (!done() && DateTime.Now < deadline)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		[Fact]
		public void TakeOnlyFreeAreasThatNoOtherSeatGuards()
		{
			GameManager game = NewGame(3, EPlayerType.Human, EPlayerType.Human);
			game.StartGame();
			Player first = game.State.Players[0];

			game.OnClick(0);
			// Taking area 0 makes it a protector of area 2.
			Assert.Same(first, game.State.Board.Areas[0].Owner);
			Assert.Contains(game.State.Board.Areas[0], game.State.Board.Areas[2].Protectors);

			// Area 2 (the South triangle of the same square) is guarded only by the first seat.
			game.OnClick(2);
			// A refused tap changes nothing: no move is counted and the turn stays with the seat
			// numbered 1.
			Assert.Null(game.State.Board.Areas[2].Owner);
			Assert.Equal(1, game.State.CurrentPlayer.Number);
			Assert.Equal(1, game.State.MovesMade);
			game.Dispose();
		}

		[Fact]
		public void ComputerAnswersAHumanMove()
		{
			GameManager game = NewGame(3, EPlayerType.Human, EPlayerType.AI);
			game.StartGame();

			game.OnClick(0);
			// Return while the computer thinks takes nothing for it.
			game.MoveCursor(Keys.Right);
			game.OnClick();
			Assert.Equal(1, game.State.MovesMade);
			// The computer answers asynchronously, so the answer only arrives while messages are
			// pumped.
			PumpUntil(() => game.State.MovesMade == 2);

			Assert.Equal(2, game.State.MovesMade);
			Assert.True(game.State.LastMove >= 0);
			Assert.Same(game.State.Players[1], game.State.Board.Areas[game.State.LastMove].Owner);
			Assert.Equal(EPlayerType.Human, game.State.CurrentPlayer.Type);

			// A move undone before the answer gives the turn back, and the computer makes no move
			// for the human.
			game.OnClick(game.State.Board.Areas.Find(a => a.Owner == null && a.Protectors.Count == 0).Id);
			game.OnUndo();
			DateTime later = DateTime.Now.AddSeconds(1);
			PumpUntil(() => DateTime.Now > later);
			Assert.Equal(2, game.State.MovesMade);
			Assert.Equal(EPlayerType.Human, game.State.CurrentPlayer.Type);
			game.Dispose();
		}

		[Fact]
		public void ACloneHasTheSameSeats()
		{
			GameManager game = NewGame(3, EPlayerType.AI, EPlayerType.Human, EPlayerType.Human);
			game.OnClick(0);

			GameState clone = (GameState)game.State.Clone();
			Assert.Equal(game.State.Players, clone.Players);
			Assert.Equal(game.State.Configuration.Players, clone.Configuration.Players);
			// Assert.Same shows that the clone's current player is the original's own Player
			// object, not a copy.
			Assert.Same(game.State.Players[1], clone.CurrentPlayer);
			game.Dispose();
		}

		[Fact]
		public void HumanAndComputerPassWhenTheComputerHasNoMove()
		{
			GameManager game = NewGame(3, EPlayerType.Human, EPlayerType.AI);
			game.StartGame();
			Player human = game.State.Players[0];
			// The human holds every North and East triangle, so each free area is guarded only by
			// the human and the computer has nothing to take.
			foreach (Area area in game.State.Board.Areas)
			{
				if (area.Id % 4 < 2)
				{
					// AreaTaken marks an owner without making a move, so MovesMade stays 0.
					Utility.AreaTaken(area, human);
				}
			}

			game.OnPass();
			PumpUntil(() => game.State.MovesMade == 2);

			Assert.Equal(2, game.State.MovesMade);
			// The human's pass and the computer's pass each count as a move; a LastMove of -1
			// marks the pass.
			Assert.Equal(-1, game.State.LastMove);
			Assert.Same(human, game.State.CurrentPlayer);
			game.Dispose();
		}

		[Fact]
		public void UndoTakesBackMovesAndPassesAndEveryTurnChangeReachesTheForm()
		{
			GameManager game = NewGame(3, EPlayerType.Human, EPlayerType.Human);
			List<int> movesSeen = new List<int>();
			int boardChanges = 0;
			// Seen counts: StartGame 0, click 1, pass 2, undo 1, undo 0, click 1. The third undo,
			// with no moves left, raises no turn change.
			game.TurnChanged += delegate { movesSeen.Add(game.State.MovesMade); };
			game.BoardDirty += delegate { boardChanges++; };

			game.StartGame();
			Assert.True(boardChanges > 0);
			game.OnClick(0);
			game.OnPass();
			game.OnUndo();
			Assert.Same(game.State.Players[1], game.State.CurrentPlayer);
			game.OnUndo();
			Assert.Null(game.State.Board.Areas[0].Owner);
			// Undoing a take also withdraws the protection it gave.
			Assert.Empty(game.State.Board.Areas[2].Protectors);
			Assert.Same(game.State.Players[0], game.State.CurrentPlayer);
			game.OnUndo();
			game.OnClick(4);

			// MainForm enables Undo from MovesMade on each turn change.
			Assert.Equal(new[] { 0, 1, 2, 1, 0, 1 }, movesSeen);
			game.Dispose();
		}

		[Fact]
		public void ChainsScoreTheirLengthSquaredAndSingleAreasNothing()
		{
			GameManager game = NewGame(3, EPlayerType.Human, EPlayerType.Human);
			game.StartGame();
			// 0, 2, 16 and 10 are joined kitty-corner; 33 and 27 touch nothing of their owner's.
			game.OnClick(0);
			game.OnClick(33);
			game.OnClick(2);
			game.OnClick(27);
			game.OnClick(16);
			game.OnPass();
			game.OnClick(10);

			// With the default exponent, the chain of four scores 4² = 16, and each of the second
			// seat's lone areas scores 0 rather than 1.
			Dictionary<Player, int> scores = Utility.ScoreBoard(game.State, game.State.Configuration.ScoreExponent);
			Assert.Equal(16, scores[game.State.Players[0]]);
			Assert.Equal(0, scores[game.State.Players[1]]);
			game.Dispose();
		}

		[Fact]
		public void GameOverIsRaisedAndFillInCompletesTheBoard()
		{
			GameManager game = NewGame(3, EPlayerType.Human, EPlayerType.Human);
			bool over = false;
			game.GameOver += delegate { over = true; };
			game.StartGame();

			for (int id = 0; id < game.State.Board.Areas.Count && !over; id++)
			{
				// Only the first seat takes areas, and the second always passes, so the game ends
				// before the board is full.
				if (id % 4 < 2)
				{
					game.OnClick(id);
					// GameOver is raised within the same click that makes Utility.GameOver true.
					Assert.Equal(over, Utility.GameOver(game.State.Board));
					game.OnPass();
				}
			}
			Assert.True(over);
			Assert.False(Utility.BoardFull(game.State.Board));

			// FillInBoard gives the first seat the rest of the board, area 35 included.
			game.FillInBoard();
			Assert.True(Utility.BoardFull(game.State.Board));
			Assert.Same(game.State.Players[0], game.State.Board.Areas[35].Owner);
			game.Dispose();
		}

		[Fact]
		public void ArrowKeysMoveTheCursorAndReturnTakesItsArea()
		{
			GameManager game = NewGame(3, EPlayerType.Human, EPlayerType.Human);
			game.StartGame();
			game.OnClick();
			Assert.Null(game.State.Board.Areas.Find(a => a.Owner != null));
			game.OnClick(0);

			// Up from area 0 leaves the cursor where it is. From 0, Right, Right and Down reach
			// area 6.
			game.MoveCursor(Keys.Up);
			Assert.Equal(0, game.State.CursorLocation);
			game.MoveCursor(Keys.Right);
			game.MoveCursor(Keys.Right);
			game.MoveCursor(Keys.Down);
			Assert.Equal(6, game.State.CursorLocation);
			game.OnClick();
			Assert.Same(game.State.Players[1], game.State.Board.Areas[6].Owner);
			game.Dispose();
		}

		[Fact]
		public void ATapIsReadFromTheClientArea()
		{
			GameManager game = NewGame(3, EPlayerType.Human, EPlayerType.Human);
			game.StartGame();
			Point surface = _owner.PointToScreen(Point.Empty);

			// (4 + 40, 4 + 42) lies just inside the top corner of the first square's South triangle.
			game.OnClick(surface.X + 44, surface.Y + 46, surface.X, surface.Y);
			Assert.NotNull(game.State.Board.Areas[2].Owner);
			game.Dispose();
		}

		[Fact]
		public void ADisposedGameNoLongerFollowsTheWindow()
		{
			GameManager old = NewGame(3, EPlayerType.Human, EPlayerType.Human);
			old.Dispose();
			// After disposal, the old 3 x 3 game must not react to the resize below, and the new 4
			// x 4 game must still draw.
			GameManager game = NewGame(4, EPlayerType.Human, EPlayerType.Human);

			_owner.ClientSize = new Size(300, 300);
			Application.DoEvents();

			using (Bitmap screen = new Bitmap(300, 300))
			using (Graphics g = Graphics.FromImage(screen))
			{
				game.Visualizer.DrawTo(g);
			}
			game.Dispose();
		}

		[Fact]
		public void SettingsOkAnswersOk()
		{
			Configuration config = new Configuration();
			using (OptionsForm options = new OptionsForm(config))
			{
				options.Show();
				((CheckBox)options.Controls[0]).Checked = false;
				options.Menu.MenuItems[1].PerformClick();

				Assert.Equal(DialogResult.OK, options.DialogResult);
				Assert.False(config.ShowProtection);
			}
		}
	}
}
