/*
 * An empty type with no members.
 */
namespace GalsaNia.Quatatia.User
{
	public class ReceivedXp
	{
	}
}
