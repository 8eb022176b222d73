/*
 * Internal enum with two cases, BeforeFs and AfterFs, that is visible only within its own
 * assembly.
 */
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Dto;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.FreeSpin.Dto;
using Monosyne.Extensions;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Infra.Interfaces;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector.BetUpSelector;
using BRITEVEX.Machines.Slots.Components.Promotions.SuperBonus;
using BRITEVEX.Machines.Slots.Components.Promotions.StampedBonusDropRock;
using BRITEVEX.Machines.Slots.Components.Promotions.JackpotJonesGameMania;
using BRITEVEX.Machines.Slots.Games.Common.BetValues.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.BetValues.Dto;
using BRITEVEX.Machines.Slots.Games.Common.BetValues.Factory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features.Helpers;
using BRITEVEX.Machines.Slots.Info;
using SF.Common.View.Settings;
using BRITEVEX.Machines.Slots.Components.FreeSpinPanels;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector.ClusterRemover;
using BRITEVEX.Machines.Slots.Components.Promotions.Progressive;
using BRITEVEX.Machines.Slots.Components.Promotions.WildStaffing;
using BRITEVEX.Machines.Slots.Components.SkuMania;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Components.Composite.FeatureModel;
using BRITEVEX.Machines.Slots.Components.Tracking.Models;
using BRITEVEX.Machines.Slots.Components.TriggerBehaviors.BehaviorFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.SkyHeistMstp;

namespace BRITEVEX.Machines.Slots.Components.FakeReels
{
    /// <summary>
    /// The members have no explicit values, so BeforeFs is 0 and AfterFs is 1, and
    /// default(ReplaceType), such as an unset field, reads as BeforeFs.
    /// </summary>
    internal enum ReplaceType
    {
        BeforeFs,
        /// <summary>
        /// Reordering these members changes their underlying numbers, which matters wherever a
        /// ReplaceType is stored or compared as an int.
        /// </summary>
        AfterFs
    }
}
