/*
 * Numbers four compass directions, clockwise from North at zero.
 */
namespace Quasatix.Data
{
	public enum EDirection
	{
		North = 0,
		South = 2,
		East = 1,
		West = 3
	}
}
