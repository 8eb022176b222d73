// Written from the program's callers: BRITEVEX.Machines.Slots.Components.ConstantsFeatureBetComponent, the feature bet of the
// machines that append it as their IFeatureBet (the composite total bet reads it and follows its changes): a feature bet that
// stays as it is, so it never changes.
using System;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class ConstantsFeatureBetComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase, IFeatureBet
    {
        public double CurrentFeatureBet => 0;

        public event Action<double> FeatureBetChanged { add { } remove { } }
    }
}
