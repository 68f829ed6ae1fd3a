/*
 * Stores a player's number and type and never changes them. Clone builds a new object with the
 * same values, which Area's Number checks treat as equal but reference comparisons do not.
 */
using System;

namespace Quasatix.Data {
    public class Player : System.ICloneable {
        public Player( int number, EPlayerType type ) {
            _playerNumber = number;
            _playerType = type;
        }

        public int Number {
            get { return _playerNumber; }
        }

        public EPlayerType Type {
            get { return _playerType; }
        }

        #region ICloneable Members

        public object Clone() {
            return new Player(_playerNumber, _playerType);
        }

        #endregion

        private EPlayerType _playerType;
        private int _playerNumber;
    }
}
