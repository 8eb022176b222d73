/*
 * Countable, copyable sequence of IFakeReelSet items that can only be read through its indexer.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Models
{
    public interface IFakeMultiReelSet : IEnumerable<IFakeReelSet>
	{
		IFakeMultiReelSet Copy();

		IFakeReelSet this[int index] { get; }
		
		int Count { get; }
	}
}
