/*
 * Chooses which fake icons and probabilities fill the spinning reels of a multi-engine cash slot
 * during respins, and rebuilds fake reel strips when a general respin starts and stops. Super
 * multi coin grab and multi coin grab respins, identified by the respin mode read through the
 * configuration, get their own twelve-entry fake icon sets and probability table. SetConfig must
 * be called before any respin, because both checks read _configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using BRITEVEX.Machines.Games.Game520.Slot.Utils;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.Services;
using BRITEVEX.Shared.Utils;

namespace BRITEVEX.Machines.Games.Game520.Slot.Icons
{
    public class GrandSumoMultiEngineIconEnumeratorComponent : CashSlotMultiEngineIconEnumeratorComponent
    {
        private ISlotComponents520Configuration _configuration;

        private readonly int[] _superMultiCoinGrabFakeIcons =
        {
            114,
            115,
            116,
            117,
            118,
            119,
            120,
            121,
            122,
            123,
            124,
            125
        };

        private readonly int[] _multiCoinGrabFakeIcons =
        {
            14,
            15,
            16,
            17,
            18,
            19,
            20,
            21,
            22,
            23,
            24,
            25
        };

        private readonly Random _random = new Random();

        public GrandSumoMultiEngineIconEnumeratorComponent(Game game, MultiEngineReelConfigComponent configComponent,
            MultiEngineResponseHolderComponent responseHolder, BetManager betManager, MultiEngineIconModelComponent iconModelComponent,
            MultiEngineIconRenderObjectComponent iconRenderObjectComponent)
            : base(game, configComponent, responseHolder, betManager, iconModelComponent, iconRenderObjectComponent)
        {
        }

        public void SetConfig(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override int[] GetIconIndexesToReplace(int engineIndex, int iconId)
        {
            // By default, engines whose index is one of the default reels mode ids use the
            // fake-reels respin indexes and all others use the regular respin indexes.
            var iconIndexesToReplace =
                CashSlotsContext.DefaultReelsModeIds.ContainsValue(engineIndex)
                    ? CashSlotsContext.FastCashIconFakeReelsRespinIndexes
                    : CashSlotsContext.FastCashIconRespinIndexes;

            // Super multi coin grab is tested first, so a respin mode listed in both configured
            // sets uses the super set.
            if (IsSuperMultiCoinGrabRespin(CurrentResponse))
            {
                iconIndexesToReplace = _superMultiCoinGrabFakeIcons;
            }
            else if(IsMultiCoinGrabRespin(CurrentResponse))
            {
                iconIndexesToReplace = _multiCoinGrabFakeIcons;
            }

            return iconIndexesToReplace;
        }

        protected override double[] GetProbabilities(int iconId)
        {
            if (IsMultiCoinGrabRespin(CurrentResponse) || IsSuperMultiCoinGrabRespin(CurrentResponse))
            {
                // Twelve ascending values ending at 100, one for each entry of the coin grab fake
                // icon arrays.
                return new[] { 43.88, 69.29, 73.20, 81.98, 89.59, 94.67, 97.21, 98.48, 99.24, 99.75, 99.90, 100 };
            }

            return CashSlotsContext.FakeIconProbabilities;
        }

        protected override void OnStartGeneralRespin(SpinResponseEx spinResponse)
        {
            // Every engine except the current reel mode gets fresh strips from the default mode's
            // config; the current mode keeps its own fake reels.
            for (var i = 0; i < ConfigComponent.EnginesCount; i++)
            {
                CurrentFakeReels[i] = i != BetManager.ReelModeId ?
                    GetRegularSpinsReelStripsFromConfig() :
                    GetCurrentFakeReelsForReelEngine(i);
            }

            // Only the independent reels mode gets its fake icon ids and texts refreshed before
            // the fast cash icons are fixed to the response's value.
            int independentReelsModeId = CashReelsModeIdSelector.GetIndependentReelsModeId(CurrentResponse);
            UpdateFakeIconIdOnReelStrips(independentReelsModeId, CurrentFakeReels[independentReelsModeId]);
            UpdateFakeIconTextOnReelStrips(independentReelsModeId, CurrentFakeReels[independentReelsModeId]);

            FixFastCashIconsOnRespin(GetFixedFastCashIconValue(spinResponse));
        }

        protected override void OnStopGeneralRespin(SpinResponseEx spinResponse)
        {
            int defaultReelsModeId = CashReelsModeIdSelector.GetDefaultReelsModeId(CurrentResponse);
            // When the respin stops, the default mode's saved and current fake reels are both
            // rebuilt from config, refreshed, and assigned back to that engine.
            SavedFakeReels[defaultReelsModeId] = CopyReels(GetRegularSpinsReelStripsFromConfig());
            CurrentFakeReels[defaultReelsModeId] = CopyReels(GetRegularSpinsReelStripsFromConfig());
            UpdateFakeIconIdOnReelStrips(defaultReelsModeId, CurrentFakeReels[defaultReelsModeId]);
            UpdateFakeIconTextOnReelStrips(defaultReelsModeId, CurrentFakeReels[defaultReelsModeId]);

            AssignFakeReels(defaultReelsModeId, CurrentFakeReels[defaultReelsModeId]);
        }

        /// <summary>
        /// Takes the default mode's static spined reels, converts them to line reels and prepares
        /// them with that mode's slot parameters, Game.Random and ApplyReelsShift.
        /// </summary>
        private List<List<int>> GetRegularSpinsReelStripsFromConfig()
        {
            var defaultReelsModeId = CashReelsModeIdSelector.GetDefaultReelsModeId(CurrentResponse);
            var spinedReels = ConfigComponent.GameConfigs[defaultReelsModeId].StaticConfig.SpinedReels;
            return ReelsProbe.PrepareSpinedReels(ConfigComponent.SlotsParams[defaultReelsModeId], ReelsProbe.ToLineReel(ReelsProbe.GetSpinedReels(spinedReels)),
                Game.Random, ApplyReelsShift);
        }

        /// <summary>
        /// Both checks derive the respin mode from the response with the configuration and look it
        /// up in the matching configured set.
        /// </summary>
        private bool IsSuperMultiCoinGrabRespin(SpinResponseEx spinResponseEx)
        {
            return _configuration.SuperMultiCoinGrabRespin.Contains(spinResponseEx.GetRespinMode(_configuration));
        }

        private bool IsMultiCoinGrabRespin(SpinResponseEx spinResponseEx)
        {
            return _configuration.MultiCoinGrabRespin.Contains(spinResponseEx.GetRespinMode(_configuration));
        }
    }
}
