/*
 * Converts a spin response into rapid-fire DTO data: rapid icons grouped by game field and reel,
 * the free-spin flag and two threshold flags. Groups are ordered by field, then by reel, and that
 * order sets the reveal order the action source follows. Both flags come from the same total-count
 * test, each with its own minimum.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;


namespace BRITEVEX.Machines.Games.Game447.Slot.RapidFire
{
    public class RapidChiliRapidFireFeatureDataBuilder : FeatureDataBuilderBase
    {
        private readonly int    _rapidIconId;
        /// <summary>
        /// Its length sets how many game fields, numbered from 0, are scanned.
        /// </summary>
        private readonly int[]  _orderAnimRapidIconByGameField;
        private readonly int    _amountReelsOnGameField;
        private readonly int    _minRapidIconCounterForWinAnim;
        private readonly int    _minRapidIconCounterForVibration;

        public RapidChiliRapidFireFeatureDataBuilder(int rapidIconId, int[] orderAnimRapidIconByGameField, int amountReelsOnGameField, int minRapidIconCounterForWinAnim, int  minRapidIconCounterForVibration)
        {
            _rapidIconId                            = rapidIconId;
            _orderAnimRapidIconByGameField          = orderAnimRapidIconByGameField;
            _amountReelsOnGameField                 = amountReelsOnGameField;
            _minRapidIconCounterForWinAnim          = minRapidIconCounterForWinAnim;
            _minRapidIconCounterForVibration        = minRapidIconCounterForVibration;
        }


        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var icons = CreateFeatureIconsList(featureContext.CurrentResponse);
            var isWinAnimIcons = IsWinAnimIcons(icons, _minRapidIconCounterForWinAnim);
            var isNeedVibration = IsWinAnimIcons(icons, _minRapidIconCounterForVibration);
            return new RapidChiliRapidFireFeatureDto(icons, featureContext.CurrentResponse.Spin.WasFreeSpin, isWinAnimIcons, isNeedVibration);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return (IFeatureViewDto)featureModelDto;
        }


        /// <summary>
        /// Scans the response icons once per field and reel, and keeps each non-empty group with
        /// its icons in response order. Take 2 fields and 5 reels, with rapid icons at field 0 reel
        /// 1 (two rows) and at field 1 reel 0: the result is [[f0r1, f0r1], [f1r0]]. An icon whose
        /// field index is at or past the array length, or whose reel index is at or past
        /// _amountReelsOnGameField, lands in no group.
        /// </summary>
        private List<List<ReelLinePositionIconInfo>> CreateFeatureIconsList(SpinResponseEx response)
        {
            var result = new List<List<ReelLinePositionIconInfo>>();
            for (int gameFieldIndex = 0; gameFieldIndex < _orderAnimRapidIconByGameField.Length; gameFieldIndex++)
            {
                for (int reelIndex = 0; reelIndex < _amountReelsOnGameField; reelIndex++)
                {
                    List<ReelLinePositionIconInfo> lineIcons = response.Icons.Where(iconInfo => IsIconOnRange(iconInfo, gameFieldIndex, reelIndex)).ToList();
                    if (lineIcons.IsNullOrEmpty() == false)
                    {
                        result.Add(lineIcons);
                    }
                }
            }

            return result;
        }

        private bool IsIconOnRange(ReelLinePositionIconInfo iconInfo, int gameFieldIndex, int reelIndex)
        {
            return iconInfo.GameFieldIndex == gameFieldIndex && iconInfo.ReelIndex == reelIndex && iconInfo.IconId == _rapidIconId;
        }

        /// <summary>
        /// Sums the icons over all groups; with group sizes 2 and 1 and a minimum of 3, the total
        /// is 3 and the test passes. A minimum of 0 or less passes even when there are no icons.
        /// </summary>
        private bool IsWinAnimIcons(List<List<ReelLinePositionIconInfo>> icons, int minIconCount)
        {
            int counter = 0;
            foreach (var icon in icons)
            {
                counter += icon.Count;
            }

            return counter >= minIconCount;
        }
    }
}
