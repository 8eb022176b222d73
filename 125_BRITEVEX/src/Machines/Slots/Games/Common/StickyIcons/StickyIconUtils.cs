using Monosyne.Entities;

namespace BRITEVEX.Machines.Slots.Games.Common.StickyIcons
{
	public class StickyIconUtils
	{
		public const int UpdateOrder = 101;

		/// <summary>
		/// Builds a StickyIconSystem for the given component with the fixed update order 101.
		/// </summary>
		public static AbstractSystem CreateSystem(Engine engine, string name)
		{
			return new StickyIconSystem(engine, name)
			{
				UpdateOrder = UpdateOrder,
			};
		}
	}
}
