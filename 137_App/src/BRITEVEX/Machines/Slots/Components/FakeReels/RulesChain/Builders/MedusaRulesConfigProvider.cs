// Stand-in: the Medusa machines (374, 495)'s own fake-reel rules (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.MedusaRulesConfigProvider) are not in the tree; the plain rules provider, adding no rules of
// its own.
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class MedusaRulesConfigProvider : DefaultRulesConfigProvider
    {
        public MedusaRulesConfigProvider() { }

        /// <summary>The icon id its callers (machines 374, 495) pass is stored only: no rule of this plain provider reads it.</summary>
        public MedusaRulesConfigProvider(int iconId)
        {
            IconId = iconId;
        }

        public int IconId { get; }
    }
}
