/*
 * Copyable set of fake reels: one indexer reads a whole reel, a [reel, symbol] indexer reads and
 * writes single symbols, and the set exports as jagged arrays or nested lists.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Models
{
    public interface IFakeReelSet : IEnumerable<IFakeReel>
	{
		IFakeReelSet Copy();

		ISymbolInfo this[int reel, int symbol] { get; set; }

		IFakeReel this[int reel] { get; }
		
		int Count { get; }

		int[][] ToArray();

		List<List<int>> ToList();
	}
}
