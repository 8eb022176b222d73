/*
 * Maps slot game ids to mini game types for MiniGameFactoryBase, which gets the lifetime scope and
 * reads the map through the Minigames override. The constructor rebuilds the map with the injected
 * ISlotIdComparer, so id lookups follow that comparer rather than plain integer equality.
 */
using System;
using System.Collections.Generic;
using Autofac;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Slots.Games.Game018;
using BRITEVEX.Machines.Slots.Games.Game048;
using BRITEVEX.Machines.Slots.Games.Game289;
using BRITEVEX.Machines.Slots.Games.Game297;
using BRITEVEX.Machines.Slots.Games.Game298;

namespace BRITEVEX.Machines.Slots
{
    public class MiniGameFactoryShared : MiniGameFactoryBase
    {
        /// <summary>
        /// The base class reads the map through this property, so it sees the comparer-backed copy
        /// once construction has finished.
        /// </summary>
        protected override Dictionary<int, Type> Minigames => _miniGames;

        /// <summary>
        /// Initial id-to-type entries; the field is replaced in the constructor, which a readonly
        /// field allows.
        /// </summary>
        private readonly Dictionary<int, Type> _miniGames = new Dictionary<int, Type>
        {
            { 1, typeof(Games.Game001.MiniGame.MiniGame) },
            { 2, typeof(Games.Game002.MiniGame.MiniGame) },
            { 12, typeof(Games.Game012.MiniGame.MiniGame) },
            { 18, typeof(MiniGame18) },
            { 48, typeof(MiniGame48) },
            { 275, typeof(Games.Game275.MiniGame.MiniGame) },
            { 289, typeof(MiniGame289) },
            { 295, typeof(Games.Game295.MiniGame.MiniGame) },
            { 297, typeof(MiniGame297) },
            { 298, typeof(MiniGame298) },
            { 321, typeof(Games.Game321.MiniGame.MiniGame) },
            { 348, typeof(Games.Game348.MiniGame.MiniGame) },
            { 355, typeof(Games.Game355.MiniGame.MiniGame) },
            { 357, typeof(Games.Game357.MiniGame.MiniGame) },
            { 364, typeof(Games.Game364.MiniGame.MiniGame) },
        };

        public MiniGameFactoryShared(ILifetimeScope lifetimeScope, ISlotIdComparer idComparer) : base(lifetimeScope)
        {
            // Copying with the comparer throws ArgumentException if the comparer treats two of the
            // listed ids as equal.
            _miniGames = new Dictionary<int, Type>(_miniGames, idComparer);
        }
    }
}
