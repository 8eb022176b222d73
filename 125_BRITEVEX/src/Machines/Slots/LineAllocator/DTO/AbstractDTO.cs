/*
 * Common base type for the line allocator data transfer objects.
 */
namespace BRITEVEX.Machines.Slots.LineAllocator.DTO
{
	public abstract class AbstractDTO
	{
		protected AbstractDTO()
		{

		}
	}
}
