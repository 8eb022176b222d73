/*
 * Contract for the owner of the fake reels. It applies the start-game response and the init rules,
 * corrects reels around each spin and response through hooks that take the current and previous
 * SpinResponseEx, and switches fake reels by mode or from a given source. It also returns the
 * initial and spun reels, and exposes shared state through RulesData and ReelSet.
 */
using System.Collections.Generic;
using BRITEVEX.GameNRE.Model.Number;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite.FeatureModel;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Dto;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector;
using BRITEVEX.Machines.Slots.Components.Promotions.Progressive;
using BRITEVEX.Machines.Slots.Components.SkuMania.ReelResultHandler;
using BRITEVEX.Machines.Slots.Components.Tracking.Models;
using BRITEVEX.Machines.Slots.Components.TriggerBehaviors.BehaviorFactory.Contracts;
using BRITEVEX.Machines.Slots.FreeSpin.Dto;
using BRITEVEX.Machines.Slots.Games.Common.BetValues.Contracts;
using BRITEVEX.Machines.Utils.Extensions;
using Monosyne.Extensions;
using SF.Common.Net.API;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Infra.Interfaces;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector.ClusterRemover;
using BRITEVEX.Machines.Slots.Components.Promotions.WildStaffing;
using BRITEVEX.Machines.Slots.Components.SkuMania;
using BRITEVEX.Machines.Slots.Components.TriggerBehaviors.Data.IDs;
using BRITEVEX.Machines.Slots.Components.TriggerBehaviors.Data.Progresses;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Provider
{
    public interface IFakeReelsProvider
    {
        /// <summary>
        /// Shared rule data that the rules work with, keyed by strings such as those in
        /// RulesValues.
        /// </summary>
        IRuleData RulesData { get; }
        
        ReelsModelUnit ReelSet { get; }

        void ApplyStartGameResponse();
        
        /// <summary>
        /// The reels argument defaults to null, so a caller may omit it, and the implementation
        /// decides what an omitted value means.
        /// </summary>
        void SetEnumeratorInitialReels(List<List<int>> reels = null);

        void ApplyInitRules();
        
        /// <summary>
        /// Takes a RulesModeType besides both responses, so one method can serve several rule sets.
        /// </summary>
        void ChangeFakeReelsToActual(SpinResponseEx current,
            SpinResponseEx previous, 
            RulesModeType rulesMode);

        void RestoreFakeReelsAction();
        
        /// <summary>
        /// The four correction hooks share one signature, taking the current response first and the
        /// previous one second.
        /// </summary>
        void BeforeCorrectReelOnResponse(SpinResponseEx current, SpinResponseEx previous);

        void AfterCorrectReelOnResponse(SpinResponseEx current, SpinResponseEx previous);

        void BeforeCorrectReelOnSpin(SpinResponseEx current, SpinResponseEx previous);

        void AfterCorrectReelOnSpin(SpinResponseEx current, SpinResponseEx previous);
        
        void CorrectFakeReels(RulesModeType rulesMode);

        void SetFakeReels(ReelsAndSpinModeType mode);

        void SetFakeReelsWithCheck(ReelsAndSpinModeType mode);

        /// <summary>
        /// Takes an explicit IFakeReelSet source as well as the mode, instead of a source the
        /// provider picks itself.
        /// </summary>
        void SetFakeReelsWithSource(IFakeReelSet source, ReelsAndSpinModeType mode);
        
        List<List<int>> GetInitialReels();
        
        List<List<int>> GetSpinedReels();
    }
}
