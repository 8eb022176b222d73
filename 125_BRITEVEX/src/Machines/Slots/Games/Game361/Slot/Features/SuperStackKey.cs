/*
 * [Flags] lets keys combine bitwise. For example, Right | LeftLow is 1 + 8 = 9.
 */
using System;

namespace BRITEVEX.Machines.Slots.Games.Game361.Slot.Features
{
	[Flags]
	public enum SuperStackKey
	{
		None = 0,
		Right = 1,
		Left = 1 << 1,
		RightLow = 1 << 2,
		LeftLow = 1 << 3
	}
}
