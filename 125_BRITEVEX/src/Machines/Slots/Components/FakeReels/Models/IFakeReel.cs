/*
 * Mutable reel of ISymbolInfo entries with copy, indexed get and set, removal, insertion and range
 * replacement, exportable as an int array or list.
 */
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Models
{
    public interface IFakeReel : IEnumerable<ISymbolInfo>
	{
		IFakeReel Copy();

		ISymbolInfo this[int index] { get; set; }
		
		int MaxSimpleUnitCount { get; }
		
		int Count { get; }
		
		void RemoveAt(int index);

		int RemoveAll(Predicate<ISymbolInfo> match);

		void Insert(int index, ISymbolInfo item);
		
		void SetRange(IEnumerable<ISymbolInfo> collection);
		
		int[] ToArray();

		List<int> ToList();
	}
}
