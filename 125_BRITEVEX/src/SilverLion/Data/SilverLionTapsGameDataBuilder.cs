/*
 * Converts tap game DTOs into read-only models: play data, finish results, premium round info and
 * game previews, plus play and finish models rebuilt from restored state. Sphere positions become
 * integer ids 0, 1 and 2. Each SphereDto passes through the injected SKU data builder to become a
 * SkuModel. Validation failures log an error and return the matching shared Empty instance, which
 * callers detect by reference. Tap rewards are decoded from JSON by type: ROAR rewards yield
 * sphere and tile pairs, and other rewards yield a number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using Newtonsoft.Json;
using SF.Common.Model;
using SF.Common.Utils;
using BRITEVEX.SilverLion.Data.Dto;
using BRITEVEX.SilverLion.Data.Model;
using BRITEVEX.SilverLion.Data.Restoring;
using BRITEVEX.SkuHandler.API.Builder;
using BRITEVEX.SkuHandler.API.Dto;
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.SilverLion.Data
{
    public class SilverLionTapsGameDataBuilder
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(SilverLionTapsGameDataBuilder));

        /// <summary>
        /// BuildRewardModel compares reward types to this with exact, case-sensitive string
        /// equality to choose ROAR parsing.
        /// </summary>
        private const string RoarRewardType = "ROAR";
        
        /// <summary>
        /// Turns each sphere's SKU id and raw data into SKU data; GetCreatedSkuModel calls it for
        /// every sphere built.
        /// </summary>
        private readonly ISkuDataBuilder _skuDataBuilder;

        public SilverLionTapsGameDataBuilder(ISkuDataBuilder skuDataBuilder)
        {
            _skuDataBuilder = skuDataBuilder;
        }
        
        /// <summary>
        /// Validates in this order: null dto, missing taps, non-positive duration, missing left or
        /// right SKU rewards, null init tiles. Any failure returns
        /// SilverLionTapGamePlayModel.Empty. Only the null dto case logs nothing.
        /// </summary>
        public SilverLionTapGamePlayModel BuildPlayModel(SilverLionTapGamePlayDto dto)
        {
            if (dto == null)
            {
                return SilverLionTapGamePlayModel.Empty;
            }
            if (dto.TapInfos.IsNullOrEmpty())
            {
                Log.Error("Silver Lion tap game play data contains no steps");
                return SilverLionTapGamePlayModel.Empty;
            }

            var tapModels = new Queue<SilverLionTapInfoModel>();
            // Taps are enqueued in array order, so dequeuing replays them as received. Each tap's
            // rewards keep their array indices.
            dto.TapInfos.Each(x =>
            {
                var rewardModels = new SilverLionTapRewardModel[x.TapRewards.Length];
                x.TapRewards.Each((rewardDto, i) => rewardModels[i] = BuildRewardModel(rewardDto));
                tapModels.Enqueue(new SilverLionTapInfoModel(x.TapId, rewardModels));
            });
            
            var gameTime = dto.Duration;
            
            // Example: a Duration of 0 or -5 logs the value and returns Empty, while 30 continues.
            if (gameTime <= 0)
            {
                Log.Error($"Silver Lion tap game time is {gameTime}");
                return SilverLionTapGamePlayModel.Empty;
            }

            // This is an empty array when Left or Right has no first entry; Center is optional.
            var sphereModels = BuildSphereModels(dto.SkuRewards);

            if (sphereModels.IsNullOrEmpty())
            {
                return SilverLionTapGamePlayModel.Empty;
            }

            if (dto.InitTiles == null)
            {
                Log.Error($"Silver Lion init tiles data is null");
                return SilverLionTapGamePlayModel.Empty;
            }
            
            // Fixed keys 0, 1 and 2 stand for left, center and right. The arrays are referenced,
            // not copied, and any of them may be null.
            var initTles = new Dictionary<int, int[]>()
            {
                {0, dto.InitTiles.Left},
                {1, dto.InitTiles.Center},
                {2, dto.InitTiles.Right}
            };

            // ExtraTime is read from dto.PrasBenefits, and HighScore takes its default of zero.
            return new SilverLionTapGamePlayModel(tapModels, gameTime, sphereModels, initTles, dto.Vibration, dto.PrasBenefits.ExtraTime, dto.Jackpot, dto.Promo, dto.PromoTime);
        }

        /// <summary>
        /// Unlike the play path, a missing or incomplete premium round makes the whole result
        /// Empty.
        /// </summary>
        public SilverLionTapGameFinishModel BuildFinishModel(SilverLionTapGameFinishDto dto)
        {
            if (dto == null)
            {
                Log.Error("Silver Lion tap game finish data contains no rewards");
                return SilverLionTapGameFinishModel.Empty;
            }

            // Always exactly three entries, in Left, Center, Right order. A position with no first
            // SphereDto becomes a placeholder rather than being dropped.
            var sphereModels = new[]
            {
                GetSphereModelByIndex(dto.SkuRewards.Left.FirstOrDefault(), (int)SilverLionTapGameSphere.Left),
                GetSphereModelByIndex(dto.SkuRewards.Center.FirstOrDefault(), (int)SilverLionTapGameSphere.Center),
                GetSphereModelByIndex(dto.SkuRewards.Right.FirstOrDefault(), (int)SilverLionTapGameSphere.Right),
            };

            var premiumRoundInfoModel = BuildPremiumRoundInfoModel(dto.PremiumRoundInfo);

            // Reference comparison, because BuildPremiumRoundInfoModel returns that exact shared
            // instance on failure.
            if (premiumRoundInfoModel == PremiumRoundInfoModel.Empty)
            {
                return SilverLionTapGameFinishModel.Empty;
            }
            
            // MaxCap is checked first, so it wins when both flags are set; with neither flag set
            // the popup is Normal.
            var popupType = SilverLionTapGameFinalPopupType.Normal;
            if (dto.MaxCap)
            {
                popupType = SilverLionTapGameFinalPopupType.MaxCap;
            }
            else if (dto.MinCap)
            {
                popupType = SilverLionTapGameFinalPopupType.MinCap;
            }
            
            return new SilverLionTapGameFinishModel(dto.Coins, dto.Gems, dto.Jackpot, sphereModels, premiumRoundInfoModel, dto.PremiumOnUs, popupType);
        }

        /// <summary>
        /// Rebuilds play data from restored round rewards. The tap queue is empty and game time and
        /// extra time are zero. No check here returns Empty, so missing SKU rewards give an empty
        /// sphere array.
        /// </summary>
        public SilverLionTapGamePlayModel BuildTransitionRestoringPlayModel(SilverLionTapGameRoundRewards restoringData)
        {
            var initTles = new Dictionary<int, int[]>();

            // Converts enum keys to int. Dictionary keys are distinct, so Add never meets a
            // duplicate.
            foreach (var spherePair in restoringData.Tiles)
            {
                initTles.Add((int) spherePair.Key, spherePair.Value);
            }
            
            var sphereModels = BuildSphereModels(restoringData.SkuRewards);
                
            // The final argument, PromoTiles, fills the optional highScore parameter.
            var model = new SilverLionTapGamePlayModel(new Queue<SilverLionTapInfoModel>(), 0, 
                sphereModels, initTles, restoringData.Vibration, 0, restoringData.Jackpot,
                restoringData.Promo, restoringData.PromoTime, restoringData.PromoTiles);
                
            return model;
        }

        /// <summary>
        /// Sphere models come from the premium round's SKU rewards. Totals, cap flags and
        /// premium-on-us come from RoundRewards.
        /// </summary>
        public SilverLionTapGameFinishModel BuildTransitionRestoringFinishModel(SilverLionTapGameTransitionData restoringTransitionData)
        {
            var sphereModels = BuildSphereModels(restoringTransitionData.PremiumRoundInfo.SkuRewards);
            // This is empty when the premium round lacks a first left or right SKU reward.
            if (sphereModels.IsNullOrEmpty())
            {
                return SilverLionTapGameFinishModel.Empty;
            }
            
            var premiumRoundInfoModel = BuildPremiumRoundInfoModel(restoringTransitionData.PremiumRoundInfo);
            
            if (premiumRoundInfoModel == PremiumRoundInfoModel.Empty)
            {
                return SilverLionTapGameFinishModel.Empty;
            }
            
            // Same precedence as BuildFinishModel: MaxCap over MinCap, otherwise Normal.
            var popupType = SilverLionTapGameFinalPopupType.Normal;
            if (restoringTransitionData.RoundRewards.MaxCap)
            {
                popupType = SilverLionTapGameFinalPopupType.MaxCap;
            }
            else if (restoringTransitionData.RoundRewards.MinCap)
            {
                popupType = SilverLionTapGameFinalPopupType.MinCap;
            }
            
            return new SilverLionTapGameFinishModel(restoringTransitionData.RoundRewards.Coins, restoringTransitionData.RoundRewards.Gems, restoringTransitionData.RoundRewards.Jackpot,
                sphereModels, premiumRoundInfoModel, restoringTransitionData.RoundRewards.PremiumOnUs, popupType);
        }

        /// <summary>
        /// Maps previews one-to-one in input order. A null array logs at info level and yields an
        /// empty array.
        /// </summary>
        public SilverLionTapGamePreviewModel[] BuildGamesPreview(SilverLionTapGamePreviewDto[] games)
        {
            if (games == null)
            {
                Log.Info("User doesn't have any games");
                return Array.Empty<SilverLionTapGamePreviewModel>();
            }

            var result = new SilverLionTapGamePreviewModel[games.Length];

            for (var i = 0; i < games.Length; i++)
            {
                var game = games[i];
                result[i] = new SilverLionTapGamePreviewModel(game.Id, game.BuyPremium);
            }

            return result;
        }

        /// <summary>
        /// index becomes the SphereId. A null DTO gives SkuId -1 and a null SkuModel, so the
        /// position stays filled.
        /// </summary>
        private SphereModel GetSphereModelByIndex(SphereDto sphereDto, int index)
        {
            if (sphereDto == null)
            {
                return new SphereModel(index, (SkuId)(-1), null);
            }
            
            return new SphereModel(index, sphereDto.skuId, GetCreatedSkuModel(sphereDto));
        }

        /// <summary>
        /// Requires the DTO plus first Left and Right SKU entries; otherwise it logs and returns
        /// Empty. The sphere array is ordered left, right, then center when present, so SphereIds
        /// read 0, 2, 1. Callers must match spheres by SphereId, not by array position.
        /// </summary>
        private PremiumRoundInfoModel BuildPremiumRoundInfoModel(PremiumRoundInfoDto premiumRoundInfoDto)
        {
            if (premiumRoundInfoDto == null)
            {
                Log.Error("Silver Lion tap game finish data does not contains info about premium round");
                return PremiumRoundInfoModel.Empty;
            }
            
            if (premiumRoundInfoDto.SkuRewards?.Left.FirstOrDefault() == null
                || premiumRoundInfoDto.SkuRewards.Right.FirstOrDefault() == null)
            {
                Log.Error("Silver Lion tap game play data contains no skuRewards");
                return PremiumRoundInfoModel.Empty;
            }

            var sphereModels = new List<SphereModel>
            {
                new SphereModel(0, premiumRoundInfoDto.SkuRewards.Left.First().skuId, GetCreatedSkuModel(premiumRoundInfoDto.SkuRewards.Left.FirstOrDefault())),
                new SphereModel(2, premiumRoundInfoDto.SkuRewards.Right.First().skuId, GetCreatedSkuModel(premiumRoundInfoDto.SkuRewards.Right.FirstOrDefault())),
            };

            if (premiumRoundInfoDto.SkuRewards.Center?.Length > 0)
            {
                sphereModels.Add(new SphereModel(1, premiumRoundInfoDto.SkuRewards.Center.First().skuId, GetCreatedSkuModel(premiumRoundInfoDto.SkuRewards.Center.FirstOrDefault())));
            }

            // A null tiles DTO still yields keys 0 to 2, each holding a null array.
            var initTiles = FillTilesData(premiumRoundInfoDto.Tiles);
            var beforePromoTiles = FillTilesData(premiumRoundInfoDto.BeforePromoTiles);
            var onlyPromoTiles = FillTilesData(premiumRoundInfoDto.OnlyPromoTiles);

            // Missing PrasBenefits means zero extra time rather than a failure.
            var extraTime = premiumRoundInfoDto.PrasBenefits != null ? premiumRoundInfoDto.PrasBenefits.ExtraTime : 0;
            
            return new PremiumRoundInfoModel(premiumRoundInfoDto.Jackpot, sphereModels.ToArray(), extraTime, initTiles,
                premiumRoundInfoDto.CoinsUpTo, premiumRoundInfoDto.GemsUpTo, premiumRoundInfoDto.Promo,
                premiumRoundInfoDto.PromoTime, premiumRoundInfoDto.PromoTiles, onlyPromoTiles, beforePromoTiles);
        }

        /// <summary>
        /// Always returns a new three-key map, but the arrays inside are shared with the DTO.
        /// </summary>
        private Dictionary<int, int[]> FillTilesData(SilverLionTapGameTilesDto tilesData)
        {
            return new Dictionary<int, int[]>()
            {
                {0, tilesData?.Left},
                {1, tilesData?.Center},
                {2, tilesData?.Right}
            };
        }
        
        /// <summary>
        /// Orders spheres left (0), right (2), then center (1) only when Center has at least one
        /// entry. A missing first Left or Right entry logs and returns an empty array.
        /// BuildPlayModel and BuildTransitionRestoringFinishModel treat that empty array as
        /// failure.
        /// </summary>
        private SphereModel[] BuildSphereModels(SkuRewardsDto skuRewards)
        {
            if (skuRewards?.Left.FirstOrDefault() == null
                || skuRewards.Right.FirstOrDefault() == null)
            {
                Log.Error("Silver Lion tap game play data contains no skuRewards");
                return Array.Empty<SphereModel>();
            }

            var sphereModels = new List<SphereModel>
            {
                new SphereModel(0, skuRewards.Left.First().skuId, GetCreatedSkuModel(skuRewards.Left.FirstOrDefault())),
                new SphereModel(2, skuRewards.Right.First().skuId, GetCreatedSkuModel(skuRewards.Right.FirstOrDefault())),
            };

            // With ?. a null Center makes the comparison false, so a null Center is skipped just
            // like an empty one.
            if (skuRewards.Center?.Length > 0)
            {
                sphereModels.Add(new SphereModel(1, skuRewards.Center.First().skuId, GetCreatedSkuModel(skuRewards.Center.FirstOrDefault())));
            }
            
            return sphereModels.ToArray();
        }
        
        /// <summary>
        /// Needs a non-null DTO. The SKU id's string form is both the key passed to the builder and
        /// the SkuModel id.
        /// </summary>
        private SkuModel GetCreatedSkuModel(SphereDto sphereDto)
        {
            var skuId = sphereDto.skuId;
            var skuData = _skuDataBuilder.BuildSkuData(skuId.ToStringSku(), sphereDto.skuData);
            return new SkuModel(skuId.ToStringSku(), skuData);
        }

        /// <summary>
        /// A ROAR reward parses Value's text as a roar-info list and leaves WinValue at 0. Any
        /// other type reads a numeric value field and leaves RoarWinData empty.
        /// </summary>
        private static SilverLionTapRewardModel BuildRewardModel(SilverLionTapRewardDto rewardDto)
        {
            double winValue = 0;
            var roarWinData = new List<SilverLionRoarWinData>();
            
            if (rewardDto.Type == RoarRewardType)
            {
                var roarInfos = JsonConvert.DeserializeObject<SilverLionTapRoarInfosDto>(rewardDto.Value.ToString());
                foreach (var roarInformationDto in roarInfos.RoarInfos)
                {
                    // The sphere enum is stored as its int value.
                    roarWinData.Add(new SilverLionRoarWinData((int)roarInformationDto.SphereId, roarInformationDto.TileId));
                }
            }
            else
            {
                // Expects JSON shaped like {"value": 12.5}, which gives a WinValue of 12.5.
                winValue = JsonConvert.DeserializeAnonymousType(rewardDto.Value.ToString(), new {value = 0.0}).value;
            }
            
            return new SilverLionTapRewardModel(rewardDto.Type, winValue, roarWinData.ToArray());
        }
    }
}
