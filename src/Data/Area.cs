/*
 * Models a board square as a graph node. It links to adjacent squares and, while empty, keeps the
 * list of adjacent owned squares that protect it; callers change that list directly through
 * Protectors.
 */
using System;
using System.Collections.Generic;

namespace Quasatix.Data {
    public class Area : System.ICloneable {
        public Area(int id) {
            _id = id;
        }

        public void AddProtector(Area area) {
            if (_owner != null)
                return;
            Protectors.Add(area);
        }

        public void AddNeighbor(Area area) {
            _neighbors.Add(area);
        }

        /// <summary>
        /// A null player asks whether nobody protects the square. Otherwise the result is true when
        /// any protector's owner has the same Number, so cloned Player objects still match.
        /// </summary>
        public bool ProtectedBy(Player player) {
            if (player == null) {
                return _protectors.Count == 0;
            }
            foreach (Area a in _protectors) {
                if (a.Owner != null && a.Owner.Number == player.Number) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A null player asks whether anyone protects the square. Otherwise the result is true when
        /// a protector belongs to a different Number, so a square can be both ProtectedBy and
        /// ProtectedByOther for one player.
        /// </summary>
        public bool ProtectedByOther(Player player) {
            if (player == null) {
                return _protectors.Count > 0;
            }
            foreach (Area a in _protectors) {
                if (a.Owner != null && a.Owner.Number != player.Number) {
                    return true;
                }
            }
            return false;
        }

        public int Id { 
            get { return _id; } 
        }

        public Player Owner {
            get { return _owner; }
            // Setting a non-null owner drops the protector list, while clearing the owner leaves
            // the list untouched.
            set { 
                _owner = value;
                if( _owner != null )
                    _protectors.Clear();                    
            }
        }

        public List<Area> Protectors {
            get { return _protectors; } 
        }

        public List<Area> Neighbors {
            get {
                // Returns a fresh list, so adding to it does not change the graph; AddNeighbor
                // does that.
                return new List<Area>(_neighbors);
            }
        }

        #region ICloneable Members

        public object Clone() {
            Area rvalue = new Area(_id);
            rvalue._id = _id;
            rvalue._neighbors = new List<Area>(_neighbors);
            rvalue._owner = _owner;
            rvalue._protectors = new List<Area>(_protectors); 
            return rvalue;
        }

        #endregion

        private Player _owner = null;
        private List<Area> _neighbors = new List<Area>();
        private List<Area> _protectors = new List<Area>();
        private int _id = int.MinValue;
    }
}
