/*
 * Chooses which icon ids count for a general win, based on whether the spin was a free spin. On
 * free spins it can also pick the list by free-spin mode.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination
{
	class AdditionalGeneralWinIconsProvider : IIconsProvider
	{
		private readonly int[] _regularIcons;
		private readonly int[] _freeSpinIcons;
		private readonly Dictionary<int, int[]> _freeSpinsIconsByMode;

		public AdditionalGeneralWinIconsProvider( int[] regularIcons, int[] freeSpinIcons, Dictionary<int, int[]> freeSpinsIconsByMode = null )
		{
			_regularIcons = regularIcons;
			_freeSpinIcons = freeSpinIcons;
			_freeSpinsIconsByMode = freeSpinsIconsByMode;
		}

		public IReadOnlyList<int> GetIconsIds( SpinResponseEx response )
		{
			// Trace: regular spin → _regularIcons. Free spin with no mode map → _freeSpinIcons.
			// With the map {1:[7,8]}, mode 1 → [7,8] and mode 2 → a new empty array. Regular spins
			// never consult the mode map.
			if(response.Spin.WasFreeSpin)
			{
				if(_freeSpinsIconsByMode==null)
				{
					return _freeSpinIcons;
				}

				if(_freeSpinsIconsByMode.ContainsKey(response.FreeSpinModeId))
				{
					return _freeSpinsIconsByMode[response.FreeSpinModeId];
				}

				return new int[0];

			}
			return _regularIcons;
		}
	}
}
