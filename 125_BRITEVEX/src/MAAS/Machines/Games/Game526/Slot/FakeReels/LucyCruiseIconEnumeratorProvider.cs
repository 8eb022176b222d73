/*
 * Supplies the fake-reel symbol source: it builds a SymbolEnumerator from the slot's column count,
 * row count and symbol set. Its callback ignores its index argument and returns an id picked
 * uniformly from the configured HiLowIds list.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.FakeReels
{
    using System;
    using System.Linq;
    using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
    using global::ReelsEngine;

    internal class LucyCruiseIconEnumeratorProvider : IconEnumeratorProviderBase
    {
        private ISlotsComponents526Configuration _configuration;
        /// <summary>
        /// One Random per provider, shared by every enumerator it creates.
        /// </summary>
        private readonly Random _random = new Random();

        public LucyCruiseIconEnumeratorProvider(ISlotsComponents526Configuration configuration)
        {
            _configuration = configuration;
        }
        
        public override IIconEnumerator CreateIconEnumerator()
        {
            return new SymbolEnumerator(
                ConfigDataSource.SlotParams.SlotColumns,
                ConfigDataSource.SlotParams.SlotRows,
                ConfigDataSource.SlotParams.Symbols,
                i => _configuration.HiLowIds[_random.Next(0, _configuration.HiLowIds.Count)]);
        }
    }
}
