/*
 * Contract with a Touched event and paired Subscribe and Unsubscribe calls.
 */
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.TouchHandlers
{
	public interface ITouchOutsideAllowedAreasHandler
	{
		event Action Touched;

		void Subscribe();

		void Unsubscribe();
	}
}
