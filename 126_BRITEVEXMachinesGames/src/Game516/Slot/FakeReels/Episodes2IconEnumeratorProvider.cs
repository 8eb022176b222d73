/*
 * Creates Episodes2IconEnumerator instances from the slot's column, row and symbol settings. Each
 * gets a correction function that ignores its argument and returns a random common icon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Games.Common.IconEnumerators;

namespace BRITEVEX.Machines.Games.Game516.Slot.FakeReels
{
    internal class Episodes2IconEnumeratorProvider : IconEnumeratorProviderBase
    {
        private ISlotComponents516Configuration _configuration;
        /// <summary>
        /// One Random is shared by every enumerator this provider creates.
        /// </summary>
        private readonly Random _random = new Random();

        public Episodes2IconEnumeratorProvider(ISlotComponents516Configuration configuration)
        {
            _configuration = configuration;
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            // This copy is used only for its Count, which fixes the random range [0, Count) when
            // the enumerator is created.
            var iconIds = new List<int>(_configuration.CommonIcons);


            return new Episodes2IconEnumerator(
                ConfigDataSource.SlotParams.SlotColumns,
                ConfigDataSource.SlotParams.SlotRows,
                ConfigDataSource.SlotParams.Symbols,
                _ => _configuration.CommonIcons[_random.Next(0, iconIds.Count)]);
        }
    }
}
