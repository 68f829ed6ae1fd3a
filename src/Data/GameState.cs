using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Quasatix.Data
{
	public delegate void PlayerMovedDel(Player player, int areaId);
	public delegate void PlayerPassedDel(Player newPlayer);
	public delegate void CursorMovedDel(int areaId);

	/// <summary>
	/// Use the delegates to announce changes in the gamestate.
	/// (PlayerMoved and PlayerPassed).
	/// </summary>
	public class GameState:ICloneable
	{
		public event PlayerMovedDel PlayerMovedE;
		public event PlayerPassedDel PlayerPassedE;

		private Configuration _config;

		// Mapping between a player and his/her score
		private Dictionary<Player, int> _scores = new Dictionary<Player,int>();
		private Board _board;
		// List of players, in order of their turn
		private readonly List<Player> _players = new List<Player>();
		// Who's turn it is
		private int _turn;
		/// <summary>
		/// Move history with the newest on top. Each entry is a taken area id, or -1 for a pass.
		/// UndoMove depends on this encoding.
		/// </summary>
		private readonly Stack<int> _moves = new Stack<int>();
		/// <summary>
		/// Holds the two latest cursor areas, newest at index 0. MoveCursorTo caps it at two.
		/// </summary>
		private readonly List<int> _cursorAreaId = new List<int>();

		private bool _showedGameOver;
		private bool _showedFinalGameOver;

		/// <summary>
		/// Players are created in configuration order, and each Player gets its list index.
		/// </summary>
		public GameState(Configuration config)
		{
			_config = config;
			
			// build players list
			for(int i = 0; i < _config.Players.Count; ++i)
			{
				_players.Add(new Player(i, _config.Players[i]));
			}
		}

		/// <summary>
		/// Occurs when a player takes an area.
		/// </summary>
		public void PlayerMoved(int areaId)
		{
			// The move is recorded before the turn advances. With three players, turn 2 wraps to
			// 0.
			_moves.Push(areaId);

			// Change turn to next player, wrapping around player list if necc.
			if (_turn < _players.Count - 1)
			{
				_turn++;
			}
			else
			{
				_turn = 0;
			}

			// Let others know there was a player change
			if (PlayerMovedE != null) 
			{
				// Handlers receive the player whose turn it now is, not the player who moved.
				PlayerMovedE(_players[_turn], areaId);
			}
		}

		public void PlayerPassed()
		{
			_moves.Push(-1);
			
			// Change turn to next player, wrapping around player list if necc.
			if (_turn < _players.Count - 1)
			{
				_turn++;
			}
			else
			{
				_turn = 0;
			}

			// Let others know there was a player change
			if (PlayerPassedE != null)
			{
				PlayerPassedE(_players[_turn]);
			}
		}

		/// <summary>
		/// Undo the last move.
		/// </summary>
		/// <returns>the ID of the area that was undone, -1 for a pass, or int.MinValue.</returns>
		public int UndoMove()
		{
			// Returned when there is no history; then the turn stays unchanged and no event is
			// raised.
			int undoMoveId = int.MinValue;
			if (_moves.Count > 0)
			{
				undoMoveId = _moves.Pop();
				// A pass (-1) frees no area and only rewinds the turn.
				if (undoMoveId >= 0)
				{
					Utility.AreaUntaken(this.Board.Areas[undoMoveId]);
				}
				
				// Change turn to previous player, wrapping around player list if necc.
				if (_turn == 0)
				{
					_turn = _players.Count - 1;
				}
				else
				{
					_turn--;
				}
				
				// Let others know there was a player change
				if (this.PlayerMovedE != null)
				{
					// Undo reuses PlayerMovedE. Handlers see the restored player and the undone
					// id, which may be -1.
					this.PlayerMovedE(_players[_turn], undoMoveId);
				}
			}

			return undoMoveId;
		}

		public void MoveCursorTo(int id)
		{
			// After a third call the oldest position is dropped, so the list never exceeds two.
			_cursorAreaId.Insert(0,id);
			if (_cursorAreaId.Count > 2)
			{
				_cursorAreaId.RemoveAt(_cursorAreaId.Count-1);
			}
		}

		public Configuration Configuration
		{
			get { return _config; }
		}

		public bool ShowedGameOver
		{
			get { return _showedGameOver; }
			set { _showedGameOver = value; }
		}

		public bool ShowedFinalGameOver
		{
			get { return _showedFinalGameOver; }
			set { _showedFinalGameOver = value; }
		}

		public Dictionary<Player, int> Scores
		{
			get { return _scores; }
		}

		public Board Board
		{
			get { return _board; }
			set { _board = value; }
		}

		public int NumberOfPlayers
		{
			get { return _players.Count; }
		}

		public List<Player> Players
		{
			get { return _players; }
			set 
			{
				// Copies into the readonly list instead of replacing it, so holders of the list
				// see the new players.
				_players.Clear();
				_players.AddRange(value);
			}
		}

		/// <summary>
		/// Retrieves the Player whose turn it is, if there are no players
		/// then Null is returned.
		/// </summary>
		public Player CurrentPlayer
		{
			get
			{
				if (_players.Count > 0)
				{
					return _players[_turn];
				}
				return null;
			}
		}

		#region XML Ignored
		/// <summary>
		/// Simply the number of moves made.
		/// </summary>
		[XmlIgnore]
		public int MovesMade
		{
			get
			{
				return _moves.Count;
			}
		}

		/// <summary>
		/// Retrieves the areaId of the last move.
		/// </summary>
		[XmlIgnore]
		public int LastMove
		{
			get
			{
				if (_moves.Count > 0)
				{
					return _moves.Peek();
				}
				// int.MinValue means no move yet. Callers must not confuse it with -1, which is a
				// pass.
				return int.MinValue;
			}
		}

		/// <summary>
		/// Retrieves the areaId of the second to last move, if fewer than 2 have
		/// been made then int.MinValue is returned.
		/// </summary>
		[XmlIgnore]
		public int SecondToLastMove
		{
			get
			{
				int secondMove = int.MinValue;
				if (_moves.Count > 1)
				{
					// it is more efficient to retrieve the 2nd move by:
					// 1. pop top,
					// 2. peek 2nd
					// 3. push top

					int lastMove = _moves.Pop();
					secondMove = _moves.Peek();

					// replace the move
					_moves.Push(lastMove);
				}
				return secondMove;
			}
		}

		/// <summary>
		/// Clone that includes a deep copy of the configuration and the board.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			GameState clone = new GameState(this._config);
			// The configuration and board are cloned so changes to the clone do not reach this
			// state. Scores are a new dictionary but share the Player keys.
			clone._config = (Configuration)_config.Clone();
			clone._scores = new Dictionary<Player, int>(this._scores);
			clone.Board = (Board)this._board.Clone();
			// The setter replaces the players that the constructor made with this state's own.
			clone.Players = this._players;
			clone._turn = _turn;
			clone._showedFinalGameOver = _showedFinalGameOver;
			clone._showedGameOver = _showedGameOver;
			clone._cursorAreaId.AddRange(_cursorAreaId);
			// Copying a copy pushes the oldest move first, so the newest stays on top.
			foreach (int move in new Stack<int>(_moves))
			{
				clone._moves.Push(move);
			}

			return clone;
		}

		/// <summary>
		/// Return the ID of the area the cursor is over.
		/// </summary>
		[XmlIgnore]
		public int CursorLocation
		{
			get
			{
				if (_cursorAreaId.Count > 0)
				{
					return _cursorAreaId[0];
				}
				return int.MinValue;
			}
		}

		/// <summary>
		/// Stays int.MinValue until the cursor has moved at least twice.
		/// </summary>
		[XmlIgnore]
		public int PrevCursorLocation
		{
			get
			{
				if (_cursorAreaId.Count > 1)
				{
					return _cursorAreaId[1];
				}
				return int.MinValue;
			}
		}
		#endregion
	}
}
