/*
 * Produces the SilverLionCG super stack message for each spin. OnInitialize must run first: it
 * builds the stack detector from the first slot's column count, row count and wild icons. Build
 * then reports whether any super stack is present. When one is, it adds the detector's stack info
 * and the winning-line icons that touch a stack, as JSON.
 */
using System.Linq;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using JsonParser.Contract;
using JsonParser.Implementation;
using Linq.Extras;
using Monosyne;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;

namespace BRITEVEX.MAAS.Machines.DataBuilder.SilverLionCG
{
    public class MaasSilverLionCGSuperStacksDataBuilder : IArtBuilder
    {
        private readonly MultiEngineReelConfigComponent _reelConfig;
        private ResponseSuperStackDetector _stackDetector;
        public MaasSilverLionCGSuperStacksDataBuilder(MultiEngineReelConfigComponent reelConfig)
        {
            _reelConfig = reelConfig;
        }

        public void OnInitialize(StartGameResponseEx startGameResponse)
        {
            // Only the first entry of SlotsParams sets the grid size and wild icons; any other
            // slot params are not read here.
            var firstSlotProps = _reelConfig.SlotsParams.First();

            _stackDetector = new ResponseSuperStackDetector(
                new Size(firstSlotProps.SlotColumns, firstSlotProps.SlotRows),
                firstSlotProps.WildIcons);
        }

        public IDataMessage Build(SpinResponseEx response, SpinResponseEx prevResponse, IDataMessage resp)
        {
            // A null or empty SuperStacks list yields only the false flag, and the detector is not
            // called.
            if (response.SuperStacks.IsNullOrEmpty())
            {
                return new Message(new System.Collections.Generic.Dictionary<string, object>
                {
                    {"superStackFeatureActive", false}
                });
            }

            var stacksInfo = _stackDetector.GetSuperStack(response);

            // Flattens the positions of all stacks into one array, used both to select lines and
            // to exclude the stack cells.
            var superStackPositions = response.SuperStacks
                .SelectMany(stack => stack.positions)
                .ToArray();

            // Keeps icons from winning combinations that include at least one super stack
            // position. It then drops the stack cells themselves and removes duplicates where
            // lines share an icon, leaving the icons that animate beside the stack.
            var iconsInLinesWithSuperStack = response.Combination.GetAll()
                .Select(info => info.Icons)
                .Where(iconList => iconList.ByPositions(superStackPositions).Any())
                .SelectMany(c => c)
                .Where(x => !superStackPositions.Contains(x.Position))
                .Distinct()
                .ToList();

            var superStackInfo = JsonObject.FromObject(stacksInfo);
            var json = JsonObject.FromObject(new IconsAnimationModelDto(iconsInLinesWithSuperStack));
            return new Message(new System.Collections.Generic.Dictionary<string, object>
            {
                {"superStackFeatureActive", true},
                {"superStack", superStackInfo},
                {"iconsInLinesWithSuperStack", json},
            });
        }
    }
}
