/*
 * Chooses a move for the current player by splitting the board into chains and scoring candidate
 * areas in passes. GetChains seeds a flood fill at every area not yet visited, and ChainBuilder
 * grows each chain recursively. They share one visited table, so each area lands in exactly one
 * chain, and afterwards each chain is linked to the chains it touches. FindMove runs its passes in
 * order and returns the first area any pass yields, or null. One lazily created instance is handed
 * out under a lock.
 */
using System;
using System.Collections.Generic;

namespace Quasatix
{
    public class AI
    {
        /// <summary>
        /// Creation is guarded by _instanceLock, so concurrent first calls still produce one
        /// instance.
        /// </summary>
        public static AI Instance {
            get
            {
                lock (_instanceLock) {
                    if (_instance == null)
                    {
                        _instance = new AI();
                    }
                    return _instance;
                }
            }
        }

        private AI()
        {
        }

        public Quasatix.Data.Area FindMove(Quasatix.Data.GameState gameState) {
			Quasatix.Data.Player player = gameState.CurrentPlayer;
			Quasatix.Data.ChainCollection chains = GetChains(gameState.Board);
			List<Quasatix.Data.Chain> playerChains = chains.PlayersChains(player);
			List<Quasatix.Data.Chain> unownedChains = chains.PlayersChains(null);

			Quasatix.Data.Area rvalue;
			int bestValue;

			// First, handle a move that connects two protected chains
			Dictionary<Quasatix.Data.Area, int> moveValues = new Dictionary<Quasatix.Data.Area,int>(); // key is an area, value is total length of chains found
			// Pass one scores an empty square protected both by this chain's owner and by another
			// player. Each time an area of a player chain borders it, that chain's Count is added,
			// so chains of 4 and 2, each touching once, score 6.
			foreach (Quasatix.Data.Chain chain in playerChains) {
				foreach (Quasatix.Data.Area area in chain) {
					foreach (Quasatix.Data.Area other in area.Neighbors) {
						if (other.Owner == null && other.ProtectedBy(chain.Owner) && other.ProtectedByOther(chain.Owner)) {
							if (!moveValues.ContainsKey(other)) {
								moveValues[other] = 0;
							}
							moveValues[other] += chain.Count;
						}
					}
				}
			}
			rvalue = null;
			bestValue = int.MinValue;
			// The highest score wins, and ties keep whichever key the dictionary enumerates first.
			foreach (Quasatix.Data.Area choice in moveValues.Keys) {
				int value = moveValues[choice];
				if (value > bestValue) {
					bestValue = value;
					rvalue = choice;
				}
			}
			if (rvalue != null) {
				return rvalue;
			}

			// Second, handle protected chains by using areas freer than their neighbors
			Quasatix.Data.Chain mostBordered = null;
			{
				List<Quasatix.Data.Chain> mostBorderingChains = new List<Quasatix.Data.Chain>();
				// Pass two picks the unowned chain bordered by the most player chains. The strict
				// comparison keeps the earliest one on ties and leaves mostBordered null if no
				// chain borders any.
				for (int i = 0; i < unownedChains.Count; ++i) {
					Quasatix.Data.Chain other = unownedChains[i];
					List<Quasatix.Data.Chain> borderingChains = new List<Quasatix.Data.Chain>();
					foreach (Quasatix.Data.Chain chain in playerChains) {
						if (chain.Neighbors.Contains(other)) {
							borderingChains.Add(chain);
						}
					}
					if (borderingChains.Count > mostBorderingChains.Count) {
						mostBorderingChains = borderingChains;
						mostBordered = other;
					}
				}
				if (mostBordered != null || unownedChains.Count > 0) {
					// With no bordering chain, falls back to the first unowned chain in
					// PlayersChains order.
					if (mostBordered == null) {
						mostBordered = unownedChains[0];
					}
					rvalue = null;
					bestValue = int.MinValue;
					foreach (Quasatix.Data.Area choice in mostBordered) {
						int currentCount = 0;
						foreach (Quasatix.Data.Area possible in choice.Neighbors) {
							// On boards from CreateDefaultBoard each area has at most three
							// neighbors, so each neighbor adds the sides it lacks. Neighbors with
							// 3, 2 and 1 neighbors score 0 + 1 + 2 = 3, which favours spots near
							// the edge.
							currentCount += (3 - possible.Neighbors.Count);
						}

						if (currentCount > bestValue) {
							bestValue = currentCount;
							rvalue = choice;
						}
					}
					// Any area of a non-empty chosen chain beats int.MinValue, so the code below
					// runs only when there are no unowned chains or the chosen one is empty.
					if (rvalue != null) {
						return rvalue;
					}
				}

				// Nothing found, just use next best part of chain
				moveValues = new Dictionary<Quasatix.Data.Area, int>(); // key is an area, value is total length of chains found
				foreach (Quasatix.Data.Chain chain in playerChains) {
					foreach (Quasatix.Data.Area area in chain) {
						foreach (Quasatix.Data.Area other in area.Neighbors) {
							// Here the score is keyed by the chain's own area. It adds the chain's
							// Count for each empty neighbor that another player protects and this
							// owner does not.
							if (other.Owner == null && !other.ProtectedBy(chain.Owner) && other.ProtectedByOther(chain.Owner)) {
								if (!moveValues.ContainsKey(area)) {
									moveValues[area] = 0;
								}
								moveValues[area] += chain.Count;
							}
						}
					}
				}
				rvalue = null;
				bestValue = int.MinValue;
				foreach (Quasatix.Data.Area choice in moveValues.Keys) {
					int value = moveValues[choice];
					if (value > bestValue) {
						bestValue = value;
						rvalue = choice;
					}
				}
				if (rvalue != null) {
					return rvalue;
				}
			}

			// Third, with no free chains left, claim any area protected by my pieces
			if (unownedChains.Count == 0) {
				foreach (Quasatix.Data.Area area in gameState.Board.Areas) {
					if (area.Owner == null && area.ProtectedBy(player)) {
						return area;
					}
				}
			}
			return null;
        }

		private static Quasatix.Data.ChainCollection GetChains(Quasatix.Data.Board board) {
			if (board == null) {
				throw new Exception("Null board passed to GetChains");
			}
			Quasatix.Data.ChainCollection chains = new Quasatix.Data.ChainCollection();
			Dictionary<Quasatix.Data.Area, bool> trails = new Dictionary<Quasatix.Data.Area, bool>();
			foreach (Quasatix.Data.Area area in board.Areas) {
				if (trails.ContainsKey(area)) {
					continue;
				}
				Quasatix.Data.Chain chain = new Quasatix.Data.Chain();
				chain.Add(area);
				trails[area] = true;
				ChainBuilder(ref chain, ref trails);
				chains.Add(chain);
			}
			// Build neighbor lists for chains
			foreach (Quasatix.Data.Chain chain in chains) {
				foreach (Quasatix.Data.Area area in chain) {
					foreach (Quasatix.Data.Area neighbor in area.Neighbors) {
						// Skips neighbors already in this chain or reported by NeighborContains,
						// then links the first chain that contains the neighbor.
						if (chain.Contains(neighbor) || chain.NeighborContains(neighbor)) {
							continue;
						}
						foreach (Quasatix.Data.Chain other in chains) {
							if (other.Contains(neighbor)) {
								chain.Neighbors.Add(other);
								break;
							}
						}
					}
				}
			}
			return chains;
		}

		private static void ChainBuilder(ref Quasatix.Data.Chain current, ref Dictionary<Quasatix.Data.Area, bool> trail) {
			#region Error Checking

			if (current == null) {
				throw new Exception("Null current passed to ChainBuilder");
			}
			if (trail == null) {
				throw new Exception("Null trail passed to ChainBuilder");
			}

			#endregion
			Quasatix.Data.Area at = current[current.Count - 1];
			Quasatix.Data.Player player = at.Owner;
			// An empty area takes the owner of its first protector, so a protected empty square
			// grows that player's chain. An unprotected one leaves player null.
			if (player == null && at.Protectors.Count > 0) {
				player = at.Protectors[0].Owner;
			}
			foreach (Quasatix.Data.Area neighbor in at.Neighbors) {
				if (trail.ContainsKey(neighbor)) {
					continue;
				}
				// A neighbor joins when player owns it, or when player alone protects it. It also
				// joins when player is null and the neighbor has an empty protector list, which
				// holds for owned areas too, since setting Owner clears that list.
				if ((player != null && neighbor.Owner == player)
					|| (player == null && neighbor.Protectors.Count == 0)
					|| (neighbor.Protectors.Count > 0 && neighbor.ProtectedBy(player) && !neighbor.ProtectedByOther(player))) {
					current.Add(neighbor);
					trail[neighbor] = true;
					// Recursion depth grows with chain length, because each join recurses before
					// the loop moves on.
					ChainBuilder(ref current, ref trail);
				}
			}
		}

        private static AI _instance = null;
        private static readonly object _instanceLock = new object();
    }
}
