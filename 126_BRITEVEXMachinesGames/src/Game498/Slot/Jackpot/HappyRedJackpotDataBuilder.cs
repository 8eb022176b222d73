/*
 * Builds the data model for a personal jackpot win from a spin. CustomCalculateModelDto takes the
 * previous and current responses from the feature context and chooses the win amounts. It collects
 * the won jackpots from the current response's feature triggers and the jackpot icons from its
 * reel icons, then packs everything into a MightySilverbackJackpotModelDto. CustomCalculateViewDto
 * casts the model straight back as the view DTO, so the model it receives must be of that type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.PersonalJackpots.API;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Games.Game408.Slot.Jackpot;

namespace BRITEVEX.Machines.Games.Game498.Slot.Jackpot
{
    public class HappyRedJackpotDataBuilder : FeatureDataBuilderBase
    {
        private readonly Func<SpinResponseEx, double> _winAmountCalculator;
        private readonly Dictionary<int, PersonalJackpotKeysDto> _config;

        public HappyRedJackpotDataBuilder(Func<SpinResponseEx, double> winAmountCalculator
            , Dictionary<int, PersonalJackpotKeysDto> config)
        {
            _winAmountCalculator = winAmountCalculator;
            _config = config;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var previous = featureContext.PreviousResponse;
            var current = featureContext.CurrentResponse;

            double initialFreeSpinsWinAmount = 0;
            double finalWinAmount;

            // When the next spin will be a free spin, the injected calculator supplies both
            // amounts: the previous response gives the initial free-spins win and the current
            // response gives the final one. Otherwise the initial amount stays 0 and the final
            // amount is the response's own WinAmount.
            if (current.Spin.NextSpinWillBeFreeSpin)
            {
                initialFreeSpinsWinAmount = _winAmountCalculator(previous);
                finalWinAmount = _winAmountCalculator(current);
            }
            else
            {
                finalWinAmount = current.WinAmount;
            }

            return new MightySilverbackJackpotModelDto(GetRewards(current), finalWinAmount,
                initialFreeSpinsWinAmount, GetJackpotIcons(featureContext));
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return (MightySilverbackJackpotModelDto)featureModelDto;
        }

        private List<KeyValuePair<int, double>> GetRewards(SpinResponseEx current)
        {
            var result = new List<KeyValuePair<int, double>>();

            var progressive = current.FeaturesTrigger;
            foreach (var trigger in progressive)
            {
                if (PersonalJackpotsHelper.FeatureTriggersContainsWonJackpot(trigger))
                {
                    // The first value of a won-jackpot trigger must be an NrePersonalJackpotWon,
                    // or the cast throws. First throws if no goods item has skuId 0.
                    var wonJackpot = (NrePersonalJackpotWon)trigger.Values[0];
                    var jackpot = wonJackpot.goods.First(item => item.skuId == 0).skuData;
                    PersonalJackpotsType value = PersonalJackpotsHelper.GetPrizeValue(jackpot);
                    // The jackpot tier is the last character of jackpotType parsed as an int, so a
                    // type ending in "3" gives 3. A final character that is not a digit makes
                    // Convert throw.
                    var pjType = Convert.ToInt32(wonJackpot.jackpotType[wonJackpot.jackpotType.Length - 1].ToString());

                    // Each won trigger adds one pair, and two wins of the same tier stay as
                    // separate entries.
                    result.Add(new KeyValuePair<int, double>(pjType, value.Value));
                }
            }

            return result;
        }

        private IReadOnlyList<ReelLinePositionIconInfo> GetJackpotIcons(IResponseFeatureContext featureContext)
        {
            var jackpotIcons = new List<ReelLinePositionIconInfo>();

            foreach (var icon in featureContext.CurrentResponse.Icons)
            {
                // Icons keep their order from the response, and only those whose id is in
                // HappyRedConstans.JackpotIcons are kept.
                if (HappyRedConstans.JackpotIcons.Contains(icon.IconId))
                {
                    jackpotIcons.Add(icon);
                }
            }

            return jackpotIcons;
        }
    }
}
