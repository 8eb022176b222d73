/*
 * Decides which game fields should show the grand jackpot emphasis for the current response, and
 * keeps state across calls so each field is reported at most once per respin round. A field counts
 * as won when at least 15 of its sticky icons are present. A win is reported only in super multi
 * coin grab, or when the field is unlocked. Field 1 is always unlocked. Any other field is
 * unlocked once PROGRESS_SIZE minus PROGRESS is 0 or less. The memory is rebuilt on the last
 * respin, after that response's wins are reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Games.Game520.Slot.Utils;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.Jackpot
{
    internal class GrandJackpotGamefieldEmphasizeFeatureDataBuilder : FeatureDataBuilderBase
    {
        private readonly ISlotComponents520Configuration _configuration;
        /// <summary>
        /// This is the number of sticky icons on one field that counts as a grand jackpot win.
        /// </summary>
        private const int GameFieldSize = 15;
        /// <summary>
        /// Keyed by the configured engine indexes. A value turns true once that field has been
        /// reported, and stays true until the last respin resets the map.
        /// </summary>
        private Dictionary<int, bool> GrandJackpotsWonByGameField = new Dictionary<int, bool>();


        public GrandJackpotGamefieldEmphasizeFeatureDataBuilder(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }


        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);

            foreach (var gameFieldId in _configuration.NoLinesEnginesIndexes)
            {
                // Add throws on a duplicate index in the configuration. It would also throw if
                // initialization ran twice on one instance, since the map is not cleared first.
                GrandJackpotsWonByGameField.Add(gameFieldId, false);
            }
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var isSuperMultiCoinGrab = GrandSumoSpinUtils.GetCoinGrabType(featureContext.CurrentResponse, _configuration) == GrandSumoCoinGrabType.SuperMultiCoinGrab;
            var grandJackpotsWonByGameField = new List<int>();

            foreach (var gameFieldId in _configuration.NoLinesEnginesIndexes)
            {
                var isGrandJackpotWon = IsGrandJackpotWon(gameFieldId, featureContext.CurrentResponse);
                var isGrandJackpotAvailable = IsGameFieldUnlocked(gameFieldId, featureContext.CurrentResponse);

                // For example, field 2 that is locked and not in super mode is skipped even with
                // 15 icons. Field 1 with 15 icons is reported once and then ignored on later
                // respins.
                if ((isSuperMultiCoinGrab || isGrandJackpotAvailable) && isGrandJackpotWon && !GrandJackpotsWonByGameField[gameFieldId])
                {
                    grandJackpotsWonByGameField.Add(gameFieldId);
                    GrandJackpotsWonByGameField[gameFieldId] = true;
                }
            }

            // The reset comes after the loop, so wins on the last respin are still returned before
            // the memory clears.
            if (featureContext.CurrentResponse.Respin.WasLastRespin)
            {
                GrandJackpotsWonByGameField = new Dictionary<int, bool>();

                foreach (var gameFieldId in _configuration.NoLinesEnginesIndexes)
                {
                    GrandJackpotsWonByGameField.Add(gameFieldId, false);
                }
            }

            return new GrandJackpotGameieldEmphasizeFeatureDto(grandJackpotsWonByGameField);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return (IFeatureViewDto)featureModelDto;
        }


        private bool IsGrandJackpotWon(int gamefieldId, SpinResponseEx currentResponse)
        {
            // Only sticky icons whose GameFieldIndex equals the field are counted, so icons on
            // other fields never contribute.
            var iconCount = currentResponse.StickyIcons.StickyIcons.Count(i => i.GameFieldIndex == gamefieldId);

            return iconCount >= GameFieldSize;
        }

        private bool IsGameFieldUnlocked(int gameFieldId, SpinResponseEx currentResponse)
        {
            if (gameFieldId == 1)
            {
                return true;
            }

            var progress = GetProgressiveValue(currentResponse, gameFieldId, "PROGRESS");
            // For example, PROGRESS 7 and PROGRESS_SIZE 10 leave 3, so the field is locked; 10 and
            // 10 leave 0, so it is unlocked. When the state is absent, both values read 0, which
            // counts as unlocked.
            var left = GetProgressiveValue(currentResponse, gameFieldId, "PROGRESS_SIZE") - progress;

            return left <= 0;
        }

        private int GetProgressiveValue(SpinResponseEx response, int fieldId, string featureKey)
        {
            // The first PROGRESSIVE_FEATURE state whose FeatureId equals the field is used. When
            // there is none, the lookup yields 0.
            var progressiveState = response.FeatureStates.FirstOrDefault(s => s.FeatureType == "PROGRESSIVE_FEATURE" && s.FeatureId == fieldId);

            return progressiveState == null ? 0 : progressiveState.GetFeatureStateValue(featureKey, Convert.ToInt32);
        }
    }
}
