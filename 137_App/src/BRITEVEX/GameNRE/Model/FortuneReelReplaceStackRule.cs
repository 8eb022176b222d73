// The fortune-reel machines' stack rule (BRITEVEX.GameNRE.Model.FortuneReelReplaceStackRule), written from its subclasses
// (machines 457 and 516): the stack rule with its replacing tall icons given, keeping the tall wild the machine names.
using System;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;

namespace BRITEVEX.GameNRE.Model
{
    public partial class FortuneReelReplaceStackRule : ReplaceStackRule
    {
        public FortuneReelReplaceStackRule(int[] replacingSource, Random random) : base(random)
        {
            ReplacingSource = replacingSource;
        }
    }
}
