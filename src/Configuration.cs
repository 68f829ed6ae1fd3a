using System;
using System.Drawing;

using Quasatix.Data;
using System.Collections.Generic;

namespace Quasatix
{
	/// <summary>
	/// All the pieces of the game configuration are pulled together here.
	/// </summary>
	public class Configuration : ICloneable
	{
		#region Member variables

		/// <summary>
		/// Passed to the visualizer when the game manager is built.
		/// </summary>
		private static readonly int _tabDivisor = 4;
		private static readonly int _circleDivisor = 9;

		private static readonly int _maxBoardSize = 10;
		private static readonly int _maxPlayers = 4;

		/// <summary>
		/// The getter returns this same static array, so writing into it changes the colours
		/// everywhere.
		/// </summary>
		private static readonly Color[] _colors = {
													  Color.Blue,
													  Color.Yellow,
													  Color.LimeGreen,
													  Color.Red,
													  Color.Purple,
													  Color.DarkOrange
												  };

		private List<EPlayerType> _players;

        /// <summary>
        /// Defaults: a 4 by 4 board with all three overlays shown, matching the options form's
        /// designer.
        /// </summary>
        private int _scoreExp = 2;
        /// <summary>
        /// This is the number of squares on one side.
        /// </summary>
        private int _squareBoardSize = 4;

		private bool _showProtection = true;
		private bool _showChains = true;
		private bool _showOffLimits = true;

		#endregion

		/// <summary>
		/// A new configuration always starts with a human player and then a computer player.
		/// </summary>
		public Configuration() {
			_players = new List<EPlayerType>();
			_players.Add(EPlayerType.Human);
			_players.Add(EPlayerType.AI);
		}

		/// <summary>
		/// The expression GenCode evaluates for each character, with the tokens i, c and key. For
		/// the first character key is 0, so 'A' (65) gives 3 * 65 = 195.
		/// </summary>
		public static string Code {
			get { return @"i 73 * key + key * c 3 * + key 7 * + "; }
		}

		#region Properties follow...
		public static int TabDivisor {
			get { return _tabDivisor; }
		}

		public static int CircleDivisor {
			get { return _circleDivisor; }
		}

		public static int MaxBoardSize {
			get { return _maxBoardSize; }
		}

		public static int MaxPlayers {
			get { return _maxPlayers; }
		}

		public static Color[] Colors {
			get { return _colors; }
		}

		/// <summary>
		/// The setter keeps the caller's list itself, so later changes to that list show up here.
		/// </summary>
		public List<EPlayerType> Players {
			get { return _players; }
			set { _players = value; }
		}

		public int ScoreExponent {
			get { return _scoreExp; }
			set { _scoreExp = value; }
		}

        public int SquareBoardSize
        {
            get { return _squareBoardSize; }
            set { _squareBoardSize = value; }
        }

		public bool ShowChains {
			get { return _showChains; }
			set { _showChains = value; }
		}

		public bool ShowProtection {
			get { return _showProtection; }
			set { _showProtection = value; }
		}

		public bool ShowOffLimits {
			get { return _showOffLimits; }
			set { _showOffLimits = value; }
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// The flags, board size and exponent are copied by value.
		/// </summary>
		public Object Clone() {
			Configuration cloned = new Configuration();

			cloned._scoreExp = _scoreExp;
			cloned._players = new List<EPlayerType>(_players);
            cloned._squareBoardSize = _squareBoardSize;
			cloned._showProtection = _showProtection; 
			cloned._showChains = _showChains;
			cloned._showOffLimits = _showOffLimits;

			return cloned;
		}

		#endregion
	}
}
