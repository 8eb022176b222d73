// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game040.Slot.SpinovationsIconModelComponent is used here but not held by this program.
using BRITEVEX;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core;
using Autofac;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.Promotions.FastCash;
using BRITEVEX.Machines.Slots.FreeFallSlot;
using BRITEVEX.Machines.Slots.Games.Common.IconModels;
using BRITEVEX.Machines.Slots.PickBonus;
using BRITEVEX.Machines.Slots.Promotions.BetPromotions;
using BRITEVEX.Machines.Slots.Tournament;
using BRITEVEX.Machines.Slots.TreasureHuntMiniGame;
using BRITEVEX.Machines.Utils;
using Game = BRITEVEX.Machines.Slots.Common.BaseGame.Game;
using JsonParser.Contract;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using ReelsEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;

namespace BRITEVEX.Machines.Games.Game040.Slot
{
    public partial class SpinovationsIconModelComponent : global::BRITEVEX.Machines.Slots.Components.IconModelComponent
    {
        /// <summary>
        /// Builds the icon model through IconModelComponent's parameterless constructor. No
        /// promotions repository is handed over here, and this class sets nothing of its own.
        /// </summary>
        public SpinovationsIconModelComponent() : base() { }
        /// <summary>
        /// Hands the promotions repository to the base constructor unchecked, so a null argument
        /// reaches the base as null. Autofac, with its default settings, picks the constructor with
        /// the most parameters it can resolve, so it uses this one over the parameterless one
        /// whenever the repository is registered.
        /// </summary>
        public SpinovationsIconModelComponent(global::BRITEVEX.Machines.Slots.Components.Promotions.PromotionsRepositoryComponent repositoryComponent) : base(repositoryComponent) { }
    }
}
