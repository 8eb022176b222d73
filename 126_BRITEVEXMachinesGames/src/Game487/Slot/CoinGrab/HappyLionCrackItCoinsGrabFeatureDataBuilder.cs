/*
 * Extends the coin-grab builder with personal jackpot payouts and chip multipliers. Jackpot
 * rewards are read from PERSONAL_JACKPOT triggers, tiered by the last digit of their type string,
 * and grouped per tier. GetPositionWins rebuilds this per-tier data on every call and hands each
 * jackpot icon the next unused amount of its tier, in combination order. The model builder takes
 * the Grand amount and the ICONS_GROUPS multipliers separately and rewraps the base DTO into the
 * game's own DTO.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Games.Game487.Slot.ChainReaction;
using BRITEVEX.Machines.Games.Game487.Slot.CoinGrab.Dto;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using Newtonsoft.Json;

namespace BRITEVEX.Machines.Games.Game487.Slot.CoinGrab
{
    public class HappyLionCrackItCoinsGrabFeatureDataBuilder : CoinsGrabFeatureDataBuilder
    {
        /// <summary>
        /// Shared state for one GetPositionWins call: the reward list, the per-tier lists and a
        /// per-tier cursor; CreateJackpotsData must run after _jackpots is set and before any
        /// GetJackpotAmount call.
        /// </summary>
        private List<HappyLionCrackItJackpotRewardRecord> _jackpots;
        private Dictionary<HappyLionJackpotType, int> _jackpotsIndexDictionary;
        private Dictionary<HappyLionJackpotType, List<HappyLionCrackItJackpotRewardRecord>> _jackpotsDictionary;        

        public HappyLionCrackItCoinsGrabFeatureDataBuilder(Dictionary<int, int> iconIndexesJackpots) : base(iconIndexesJackpots)
        {
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var chipMultipliers = new List<ChainReactionChipMultiplierModel>();

            // Picks the first Grand reward, if any; this amount replaces the grand jackpot value
            // in the returned DTO, and stays 0 when no Grand was won.
            var grandJackpotArray = GetJackpotRewards(featureContext.CurrentResponse).FirstOrDefault(jp => jp.Type == HappyLionJackpotType.Grand);

            double grandJackpotAmount = 0;
            if(grandJackpotArray != null)
            {
                grandJackpotAmount = grandJackpotArray.Amount;
            }

            NreFeatureState[] groupIconsFeaturesArray = featureContext.CurrentResponse.FeatureStates.ByFeatureType("ICONS_GROUPS").ToArray();
            if(groupIconsFeaturesArray.Length > 0)
            {
                chipMultipliers = JsonConvert.DeserializeObject<List<ChainReactionChipMultiplierModel>>((groupIconsFeaturesArray[0].Values.First().value).ToString());
            }

            // The base result must be a CoinsGrabFeatureDto or the cast throws; its fields are
            // copied unchanged apart from the grand amount and the added multipliers.
            CoinsGrabFeatureDto data = (CoinsGrabFeatureDto)base.CustomCalculateModelDto(featureContext);
            return new HappyLionCrackItCoinsGrabFeatureDto(
                data.WinAmount,
                data.AnimationIcons,
                data.PositionWins,
                grandJackpotAmount,
                data.IsRespinFeatureFinish,
                data.IsCashLink,
                data.DelayedJackpotWinAmount,
                data.BlastWinAmount,
                chipMultipliers);
        }

        protected override IReadOnlyDictionary<int, ScatterBucksWinInfos> GetPositionWins(IReadOnlyList<ReelLinePositionIconInfo> stickyIconInfos, Networking.Model.SpinResponseEx response)
        {
            var positionWins = new Dictionary<int, ScatterBucksWinInfos>();
            var combinationInfos = response.Combination.GetAll().ToList();

            // Rebuilt on every call, so cursors restart at zero and amounts from an earlier
            // response never carry over.
            _jackpots = GetJackpotRewards(response);
            CreateJackpotsData();

            foreach (var combinationInfo in combinationInfos)
            {
                // Only the first icon of each combination is used, and a position already filled
                // keeps its first win.
                if (combinationInfo.Icons.Any() && !positionWins.ContainsKey(combinationInfo.Icons[0].Position))
                {
                    var icon = combinationInfo.Icons[0];
                    
                    bool isJackpot = false;
                    int iconIndex = -1;                    
                    
                    double totalJackpotAmount = 0.0;

                    if (IconIndexesJackpots.ContainsKey(icon.IconId))
                    {
                        isJackpot = true;
                        iconIndex = IconIndexesJackpots[icon.IconId];
                    }

                    if (isJackpot)
                    {
                        // The mapped icon index is used directly as the enum value; only Mini,
                        // Minor and Major have lists in _jackpotsDictionary.
                        HappyLionJackpotType typeJackpot = (HappyLionJackpotType)iconIndex;

                        double jackpotAmount = GetJackpotAmount(typeJackpot);
                        totalJackpotAmount += jackpotAmount;
                    }                    

                    positionWins[icon.Position] = CreateScatterBucksWinInfos(totalJackpotAmount, isJackpot, iconIndex, icon);
                }
            }

            return positionWins;
        }

        protected virtual HappyLionJackpotType GetJackpotType(string jackpotWonJackpotType)
        {
            // Reads only the final character: "…0" gives Mini, "…1" Minor, "…2" Major, any other
            // digit such as "…7" Grand, and a non-digit ending falls back to Major.
            var lastStr = jackpotWonJackpotType[jackpotWonJackpotType.Length - 1];
            int jackpotLevel;
            if (int.TryParse(lastStr.ToString(), out jackpotLevel))
            {
                switch (jackpotLevel)
                {
                    case 0:
                        return HappyLionJackpotType.Mini;
                    case 1:
                        return HappyLionJackpotType.Minor;
                    case 2:
                        return HappyLionJackpotType.Major;
                    default:
                        return HappyLionJackpotType.Grand;
                }
            }
            return HappyLionJackpotType.Major;
        }

        private void CreateJackpotsData()
        {
            // Only three tiers are keyed, so Grand rewards stay in _jackpots and are read only by
            // CustomCalculateModelDto.
            _jackpotsDictionary = new Dictionary<HappyLionJackpotType, List<HappyLionCrackItJackpotRewardRecord>>();            

            _jackpotsDictionary.Add(HappyLionJackpotType.Mini, _jackpots.Where(j => j.Type == HappyLionJackpotType.Mini).ToList());
            _jackpotsDictionary.Add(HappyLionJackpotType.Minor, _jackpots.Where(j => j.Type == HappyLionJackpotType.Minor).ToList());
            _jackpotsDictionary.Add(HappyLionJackpotType.Major, _jackpots.Where(j => j.Type == HappyLionJackpotType.Major).ToList());

            _jackpotsIndexDictionary = new Dictionary<HappyLionJackpotType, int>();
            _jackpotsIndexDictionary.Add(HappyLionJackpotType.Mini, 0);
            _jackpotsIndexDictionary.Add(HappyLionJackpotType.Minor, 0);
            _jackpotsIndexDictionary.Add(HappyLionJackpotType.Major, 0);
        }        

        private double GetJackpotAmount(HappyLionJackpotType jackpotType)
        {            
            var jpsList = _jackpotsDictionary[jackpotType];
            var idx = _jackpotsIndexDictionary[jackpotType];

            var amount = jpsList[idx].Amount;                      

            // Advancing the cursor makes the nth jackpot icon of a tier receive the nth reward of
            // that tier: with Minor amounts 5 then 8, the first Minor icon gets 5 and the second
            // gets 8.
            _jackpotsIndexDictionary[jackpotType] += 1;
            
            return amount;            
        }

        private List<HappyLionCrackItJackpotRewardRecord> GetJackpotRewards(Networking.Model.SpinResponseEx response)
        {
            var triggersCombinations = response.FeaturesTrigger.ByTriggerType("PERSONAL_JACKPOT");
            var jackpotWonArray = new List<HappyLionCrackItJackpotRewardRecord>();
            var nreFeaturesTriggers = triggersCombinations as NreFeaturesTrigger[] ?? triggersCombinations.ToArray();
            // index counts every PERSONAL_JACKPOT trigger, including skipped ones, so record ids
            // are trigger positions and may have gaps.
            for (var index = 0; index < nreFeaturesTriggers.Count(); index++)
            {
                var nreFeaturesTrigger = nreFeaturesTriggers.ElementAt(index);
                var jackpotWon = nreFeaturesTrigger.Values[0] as NrePersonalJackpotWon;
                // A trigger is skipped when its first value is not an NrePersonalJackpotWon or its
                // first good's skuData is not a string-to-token dictionary.
                var personalJackpotAmounts = jackpotWon?.goods[0].skuData as IDictionary<string, Newtonsoft.Json.Linq.JToken>;
                if (personalJackpotAmounts != null)
                {
                    var amount = ((double)personalJackpotAmounts["amount"]);
                    var jackpotType = GetJackpotType(jackpotWon.jackpotType);
                    jackpotWonArray.Add(new HappyLionCrackItJackpotRewardRecord(index, amount, jackpotType));
                }
            }

            return jackpotWonArray;
        }

    }
}
