/*
 * Configuration contract for fake reels. Initialize receives the game config, slot parameters,
 * start-game response, a Random, a promotion-enabled provider and a bet range. The properties then
 * expose the collaborators that build fake reels: reels and rules config providers, a rules chain
 * builder, a reel set builder, an icon enumerator provider and a mode selector.
 */
using System;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Infra.Interfaces;
using BRITEVEX.Machines.Slots.Components.ListenerComponents;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector.BetUpSelector;
using BRITEVEX.Machines.Slots.Components.Promotions.SuperBonus;
using BRITEVEX.Machines.Slots.Components.Promotions.StampedBonusDropRock;
using BRITEVEX.Machines.Slots.Components.Promotions.JackpotJonesGameMania;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
using BRITEVEX.Machines.Slots.Components.ScaleSettings;
using BRITEVEX.Machines.Slots.Components.Tracking.Trackers;
using BRITEVEX.Machines.Slots.Games.Common.BetValues;
using BRITEVEX.Machines.Slots.Games.Common.BetValues.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.BetValues.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Constants;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Utils.Extensions;
using SF.Common.Logic;
using SF.Common.View.Settings;
using ReelsEngine.BaseGame.Config;
using XLog;
using Monosyne.Extensions;
using BRITEVEX.LevelPromo.Client.Api;
using BRITEVEX.Localization.API;
using BRITEVEX.Machines.Slots.Components.AnticipationComponent;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.PaylinesRotation;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector.BetOptimizer;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Machines.Slots.Components.SkipStateTrackers;
using BRITEVEX.Machines.Slots.Components.TriggerBehaviors.BehaviorFactory.Contracts;
using BRITEVEX.Machines.Slots.Components.TriggerBehaviors.Data.Clusters;
using BRITEVEX.Machines.Slots.Components.TriggerBehaviors.Data.Progresses;
using BRITEVEX.Machines.Slots.Components.TriggerBehaviors.Stateful;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using ReelsEngine.BaseGame.GameHelp.View;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.SkuMania;
using Monosyne.DataProcessing.V3;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config
{
    public interface IFakeReelsConfig
    {
        /// <summary>
        /// Initialize returns nothing, so its inputs reach other code only through what the
        /// implementation keeps and the properties expose. The Random is passed in, so the caller
        /// chooses its seed and can share one sequence with other code.
        /// </summary>
        void Initialize(IGameConfig gameConfig,
            SlotParams slotParams, 
            StartGameResponseEx startResponse,
            Random random,
            IPromotionEnabledProvider promotionEnabledProvider,
            IBetRange betRange);
        
        /// <summary>
        /// BetRange has the same IBetRange type as the last Initialize parameter, and SlotParams
        /// below matches the second one.
        /// </summary>
        IBetRange BetRange { get; }
        
        IReelsConfigProvider ReelsConfigProvider { get; }
        
        IRulesConfigProvider RulesConfigProvider { get; }
        
        IRulesChainBuilder RulesChainBuilder { get; }
        
        IFakeReelSetBuilder ReelSetBuilder { get; }
        
        /// <summary>
        /// ReelsModeType is a [Flags] enum, so this value can hold several modes at once. For
        /// example, All is Regular | FreeSpin = 1 | 2 = 3, so test it with a bitwise AND rather
        /// than with equality.
        /// </summary>
        ReelsModeType AvailableReelsMode { get; }
        
        IIconEnumeratorProvider IconEnumeratorProvider { get; }

        /// <summary>
        /// The provider and builder properties above are interfaces, but this one is typed as a
        /// concrete class.
        /// </summary>
        FakeReelModeTypeSelector FakeReelModeTypeSelector { get; }

        SlotParams SlotParams { get; }
    }
}
