/*
 * Flag set of symbol kinds. Default and Normal are both 0 and the named bits start at 1 << 1, so
 * one symbol can carry several kinds: Wild | Stacked = 8 | 64 = 72.
 */
using System;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Models
{
    [Flags]
    public enum SymbolTypes
	{
		Default = 0,
		MultiCell = 1 << 1,
		Oversized = 1 << 2,
		Wild = 1 << 3,
		Scatter = 1 << 4,
		Bonus = 1 << 5,
		Stacked = 1 << 6,
		FastCash = 1 << 7,
		Double = 1 << 8,
		Mystery = 1 << 9,
		Custom = 1 << 10,
		Removed = 1 << 11,
		Normal = Default,
		Destroying = 1 << 12,
		MindBenderWatermark = 1 << 13,
		MysteryRegular = 1 << 14,
		MysteryWatermark = 1 << 15,
		RegularWatermarked = 1 << 16,
		Symbol1 = 1 << 17,
		Symbol2 = 1 << 18,
		TallWatermarked = 1 << 19,
		Watermark = 1 << 20
    }
}
