/*
 * Marks each player slot as empty, human-controlled or computer-controlled.
 */
namespace Quasatix.Data
{
	public enum EPlayerType
	{
		None = 0,
		Human = 1,
		AI = 2
	}
}
