/*
 * Keeps a list of chains and answers queries over it: the chains of one owner, and the chain with
 * the largest Count.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Quasatix.Data {
    public class ChainCollection : System.Collections.IEnumerable {
        public void Add(Chain chain) {
            _chains.Add(chain);
        }

		public void Remove(Chain chain) {
			_chains.Remove(chain);
		}

        /// <summary>
        /// Matches owners by reference, not by Number, and null selects chains with no owner. The
        /// result is sorted by Chain's own comparison and then reversed.
        /// </summary>
        public List<Chain> PlayersChains(Player owner) {
            List<Chain> chains = new List<Chain>();
            foreach (Chain c in _chains) {
                if (c.Owner == owner) {
                    chains.Add(c);
                }
            }
            chains.Sort();
            chains.Reverse();
            return chains;
        }

        public Chain Longest() {
            return Longest(_chains);
        }

        public Chain Longest(Player owner) {
            return Longest(PlayersChains(owner));
        }

        /// <summary>
        /// Returns the first chain with the highest Count, or null when there are no chains.
        /// </summary>
        private static Chain Longest(IEnumerable<Chain> chains) {
            int lengthCount = int.MinValue;
            Chain longest = null;
            foreach (Chain c in chains) {
                if (c.Count > lengthCount) {
                    lengthCount = c.Count;
                    longest = c;
                }
            }
            return longest;
        }

        #region IEnumerable Members

        /// <summary>
        /// The enumerator is non-generic, so foreach loops cast each item to Chain.
        /// </summary>
        public IEnumerator GetEnumerator() {
            return _chains.GetEnumerator();
        }

        #endregion

        private readonly List<Chain> _chains = new List<Chain>();
    }
}
