/*
 * Declares callback signatures for turn changes, game over, a board marked dirty, and changes to
 * an area's owner and protectors.
 */
using System.Collections;

namespace Quasatix
{
	public delegate void TurnChangeDel(int activePlayer);
	public delegate void GameOverDel();
	public delegate void BoardDirtyDel();
}

namespace Quasatix.Data
{
	public delegate void AreaChangeHandler(Area area, Player owner, System.Collections.ArrayList protectors);
}
