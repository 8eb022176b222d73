/*
 * Stack-replacement rule for fake reels that, before running the base replacement, narrows the
 * replacing source to the tall icon mapped from the first mystery-icon change in the current spin
 * response. The response is read from the rule data under "CurrentResponse". With the constant
 * flag set, UpdateReplacingSource does nothing, so the source given to the constructor is kept and
 * mystery results have no effect on it.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.FakeReels;

namespace BRITEVEX.Machines.Games.Game457.Slot.FakeReels
{
    public class RobinHoodReplaceStackRule : FortuneReelReplaceStackRule
    {
        private readonly bool _useConstReplacingIcons;

        public RobinHoodReplaceStackRule(int[] replacingSource, System.Random random,
            bool useConstReplacingIcons = false) : base(replacingSource, random)
        {
            _useConstReplacingIcons = useConstReplacingIcons;
        }

        protected override void UpdateReplacingSource(int[] replacingSource)
        {
            if (!_useConstReplacingIcons) base.UpdateReplacingSource(replacingSource);
        }

        public override void Process(IFakeReelSet model, IRuleData data)
        {
            var currentResponse = data.GetDataValue("CurrentResponse") as SpinResponseEx;

            var winInfos =
                    from feature in currentResponse.FeaturesTrigger.ByTriggerType("MYSTERY_ICON").ByWinType(FeaturesType.MYSTERY_ICON)
                        .GetChangeIconValues() select feature;

            // Only the first change is used; if its toIcon has no entry in the mapping, the
            // dictionary indexer throws KeyNotFoundException. With no mystery change no update is
            // requested.
            if (winInfos.Any())
            {
                var tallIconsMapping = GetTallIconsMapping();
                
                UpdateReplacingSource(new[]
                {
                    tallIconsMapping[winInfos.First().toIcon]
                });
            }

            base.Process(model, data);

        }

        protected virtual Dictionary<int, int> GetTallIconsMapping()
        {
            return RobinHoodConstants.TallIconsMapping;
        }
    }
}
