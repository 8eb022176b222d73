/*
 * Builds the wild reel DTO from a spin response by marking whole reels, each as IconLocation(0,
 * reelIndex, 0). Static locations are reels that hold sticky icons: all sticky icons on a
 * start-game response or before the first free spin, otherwise only the new ones. Animation
 * locations are reels whose previous sticky icons are part of a win line. The reel count comes
 * from the first slot parameters in OnInitialize, which must run before any model is calculated.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WildReel;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game491.Slot.WildReels
{
    public class BaccaratWildReelsDataBuilder : FeatureDataBuilderBase
    {
        private int _slotReelsCount;

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            return new WildReelFeatureDto
            {
                WildReelsLocations = GetAnimationPosition(featureContext),
                WildStaticReelsLocations = GetStaticPosition(featureContext)
            };
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // The model DTO doubles as the view DTO; if it does not implement IFeatureViewDto, the
            // as cast yields null.
            return featureModelDto as IFeatureViewDto;
        }

        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            _slotReelsCount = featureInitializeContext.SlotParameters.First().SlotColumns;
        }

        private List<IconLocation> GetStaticPosition(IResponseFeatureContext featureContext)
        {
            var result = new List<IconLocation>();

            var stickyWlid = featureContext.CurrentResponse.Spin.IsStartGame
                                  || featureContext.CurrentResponse.Spin.NextSpinWillBeFirstFreeSpin
                ? featureContext.CurrentResponse.StickyIcons.StickyIcons
                : featureContext.CurrentResponse.StickyIcons.NewStickyIcons;

            if (stickyWlid.Any())
            {
                // Each reel is added at most once however many sticky icons it holds; for example,
                // two sticky wilds on reel 3 give one location for reel 3.
                for (var reelIndex = 0; reelIndex < _slotReelsCount; reelIndex++)
                {
                    var reelWild = stickyWlid.ByReels(reelIndex);
                    if (reelWild.Any())
                    {
                        result.Add(new IconLocation(0, reelIndex, 0));
                    }
                }
            }

            return result;
        }

        private List<IconLocation> GetAnimationPosition(IResponseFeatureContext featureContext)
        {
            var result = new List<IconLocation>();
            var stickedWilds = featureContext.CurrentResponse.StickyIcons.PreviousStickyIcons;

            for (var reelIndex = 0; reelIndex < _slotReelsCount; reelIndex++)
            {
                var reelWilds = stickedWilds.ByReels(reelIndex).ToArray();

                // Reels with no previous sticky icons are skipped before the win line lookup.
                if (reelWilds.Length <= 0)
                {
                    continue;
                }

                var hasWinline = HasWinLine(reelWilds, featureContext);
                if (hasWinline)
                {
                    result.Add(new IconLocation(0, reelIndex, 0));
                }
            }

            return result;
        }

        /// <summary>
        /// True when any of the given icons appears among the win lines of all combinations in the
        /// current response.
        /// </summary>
        private bool HasWinLine(ReelLinePositionIconInfo[] iconInfos, IResponseFeatureContext featureContext)
        {
            return featureContext.CurrentResponse.Combination.GetAll().GetWinLines().GetIconsByIcons(iconInfos).Any();
        }
    }
}
