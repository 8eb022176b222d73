/*
 * Returns the same icon list for every spin and ignores the response.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination
{
	class DefaultIconsProvider : IIconsProvider
	{
		private readonly IReadOnlyList<int> _icons;

		/// <summary>
		/// The list is stored by reference, so later changes by the caller show through.
		/// </summary>
		public DefaultIconsProvider(IReadOnlyList<int> icons)
		{
			_icons = icons;
		}

		public IReadOnlyList<int> GetIconsIds(SpinResponseEx response)
		{
			return _icons;
		}
	}
}
