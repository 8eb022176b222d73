// The fortune-reel machines' middle reel rule (BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.FakeReels.FortuneReelReplaceMiddleReelRule),
// written from its callers (machine 457's rules, machine 516's icon enumerator, which sets the middle reel's mode each
// spin): the fake middle reel shows the tall icons, or the small ones while the middle reel is small.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.ViewReels;

namespace BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.FakeReels
{
    public class FortuneReelReplaceMiddleReelRule : AbstractRulesChainHandler<IFakeReelSet>
    {
        private static FortuneReelMiddleReelMode _mode = FortuneReelMiddleReelMode.Regular;

        private readonly Dictionary<int, int> _tallIconsMapping;
        private readonly Dictionary<int, int> _smallIconsMapping;

        public FortuneReelReplaceMiddleReelRule(Dictionary<int, int> tallIconsMapping, Dictionary<int, int> smallIconsMapping)
        {
            _tallIconsMapping = tallIconsMapping;
            _smallIconsMapping = smallIconsMapping;
        }

        public static void SetMode(FortuneReelMiddleReelMode mode) => _mode = mode;

        public override void Process(IFakeReelSet model, IRuleData data)
        {
            var mapping = _mode == FortuneReelMiddleReelMode.Small ? _smallIconsMapping : _tallIconsMapping;
            if (model == null || model.Count == 0 || mapping == null)
                return;
            var middleReel = model[model.Count / 2];
            for (var i = 0; i < middleReel.Count; i++)
            {
                if (middleReel[i] != null && mapping.TryGetValue(middleReel[i].Id, out var id))
                    middleReel[i].Id = id;
            }
        }
    }
}
