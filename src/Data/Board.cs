/*
 * Holds the board size and its list of areas. Clone copies the list itself but shares the same
 * Area objects, so changes to an area show in both boards.
 */
using System;
using System.Collections.Generic;

namespace Quasatix.Data {
    public class Board : System.ICloneable {
        public Board() {
        }


        public int Size {
            get { return _size; }
            set { _size = value; }
        }

        public List<Area> Areas {
            get { return _areas; }
        }

        #region ICloneable Members

        public object Clone() {
            Board rvalue = new Board();
            rvalue._areas = new List<Area>(_areas);
            rvalue._size = _size; 
            return rvalue;
        }

        #endregion

        private int _size = 0;
        private List<Area> _areas = new List<Area>(); 
    }
}
