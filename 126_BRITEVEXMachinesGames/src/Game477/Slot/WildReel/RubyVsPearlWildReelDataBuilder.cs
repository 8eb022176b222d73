/*
 * Per-engine data builder for the wild reel feature. It uses the current response's free-spin mode
 * id to find the fake wild reels and reports all of them as static locations. The subset whose
 * icons pass the win-line check is reported as animation locations. OnInitialize stores the reel
 * count, and both lists scan reels from 0 up to that count, so it must run before the model is
 * calculated. Every location uses this builder's engine index and row 0.
 */
namespace BRITEVEX.Machines.Games.Game477.Slot.WildReel
{
    using System.Collections.Generic;
    using System.Linq;
    using Slots.Games.Common.Features.Abstract;
    using Slots.Games.Common.Features.Dto;
    using Slots.Games.Common.Features.Dto.Icons;
    using Slots.Games.Common.Features.Dto.WildReel;
    using Slots.Games.Common.Features.FeatureEvent;
    using Networking.Infos;

    /// <inheritdoc />
    public class RubyVsPearlWildReelDataBuilder : FeatureDataBuilderBase
    {
        private readonly int _engineIndex;
        /// <summary>
        /// Column count of the first slot parameter set; it stays 0 until OnInitialize runs, and
        /// both location lists are empty while it is 0.
        /// </summary>
        private int _slotReelsCount;

        /// <inheritdoc />
        public RubyVsPearlWildReelDataBuilder(int engineIndex)
        {
            this._engineIndex = engineIndex;
        }

        /// <inheritdoc />
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            return new WildReelFeatureDto
            {
                WildReelsLocations = this.GetAnimationPosition(featureContext),
                WildStaticReelsLocations = this.GetStaticPosition(featureContext)
            };
        }

        /// <inheritdoc />
        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // The model dto is reused as the view dto; a model that does not implement
            // IFeatureViewDto gives null.
            return featureModelDto as IFeatureViewDto;
        }

        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            this._slotReelsCount = featureInitializeContext.SlotParameters.First().SlotColumns;
        }

        private static bool HasWinLine(IEnumerable<ReelLinePositionIconInfo> iconInfos, IResponseFeatureContext featureContext)
        {
            var currentResponseWinLines = featureContext.CurrentResponse.Combination
                .GetAll()
                .GetWinLines()
                .GetIconsByIcons(iconInfos.ToArray());

            // True when the win-line lookup for the given icons returns at least one entry.
            return currentResponseWinLines.Any();
        }

        private List<IconLocation> GetStaticPosition(IResponseFeatureContext featureContext)
        {
            var locations = new List<IconLocation>();

            // Only the remainder by 16 selects the mapping, the same mode index the start popup
            // uses; mode id 35 gives index 3.
            var fsModeId = featureContext.CurrentResponse.FreeSpinModeId % 16;
            var fakeWildReelsMapping = RubyVsPearlConstants.FakeWildReelsMapping[fsModeId];

            for (int i = 0; i < this._slotReelsCount; i++)
            {
                if (fakeWildReelsMapping.Contains(i))
                {
                    // Entries in the reel list at or beyond the reel count are never reached,
                    // because only indices below _slotReelsCount are tested.
                    locations.Add(new IconLocation(this._engineIndex, i, 0));
                }
            }

            return locations;
        }

        private List<IconLocation> GetAnimationPosition(IResponseFeatureContext featureContext)
        {
            var locations = new List<IconLocation>();

            var fsModeId = featureContext.CurrentResponse.FreeSpinModeId % 16;
            var fakeWildReelsMapping = RubyVsPearlConstants.FakeWildReelsMapping[fsModeId];

            for (int i = 0; i < this._slotReelsCount; i++)
            {
                // A fake wild reel is animated only when the win-line check finds a match for the
                // icons on that reel of this engine's field; static locations need no win.
                if (fakeWildReelsMapping.Contains(i)
                    && HasWinLine(
                        featureContext.CurrentResponse.Icons.ByGameFields(new[]
                        {
                            this._engineIndex
                        }).ByReels(new[]
                        {
                            i
                        }).ToList(),
                        featureContext))
                {
                    locations.Add(new IconLocation(this._engineIndex, i, 0));
                }
            }

            return locations;
        }
    }
}
