using System;
using System.Collections;

namespace Quasatix.Data {
	/// <summary>
	/// A chain is a list of owner equivalent tiles.
	/// </summary>
	public class Chain : IEnumerable, IComparable {
		/// <summary>
		/// Neighbors holds Chain objects, which NeighborContains relies on when it casts them.
		/// </summary>
		private ArrayList _chain = new ArrayList();
		private ArrayList _neighbors = new ArrayList();

		public Chain() {}

		public int Count {
			get { return _chain.Count; }
		}

		public Area this[int index] {
			get { return (Area)_chain[index]; }
			set { _chain[index] = value; }
		}
	
		public void Add(Area area) {
			_chain.Add(area);
		}

		public void Remove(Area area) {
			_chain.Remove(area);
		}

		public bool Contains(Area area) {
			return _chain.Contains(area);
		}

		/// <summary>
		/// Uses the first area: its owner if it has one, otherwise the owner of its first
		/// protector, otherwise null. An empty chain throws.
		/// </summary>
		public Player Owner {
			get { 
				Area area = this[0];

				if(area.Owner != null)
					return area.Owner;
				else if(area.Protectors.Count == 0)
					return null;

				return area.Protectors[0].Owner;
			}
		}

		/// <summary>
		/// Returns the live list, so callers add neighbors to it directly.
		/// </summary>
		public ArrayList Neighbors {
			get {
				return _neighbors;
			}
		}

		public bool NeighborContains(Area area) {
			foreach(Chain chain in _neighbors) {
				if(chain.Contains(area))
					return true;
			}

			return false;
		}

		public IEnumerator GetEnumerator() {
			return _chain.GetEnumerator();
		}

		/// <summary>
		/// Orders by size only, so sorting puts the smallest chains first. Comparing with anything
		/// but a Chain throws.
		/// </summary>
		public int CompareTo(object obj) {
			return _chain.Count.CompareTo(((Chain)obj)._chain.Count);
		}
	}
}
