// Stand-in written from the program's callers: BRITEVEX.Shared.Dev.Infrastructure.Common.ISingleArgReturnStatement is used here but not held by this program.

namespace BRITEVEX.Shared.Dev.Infrastructure.Common
{
    public partial interface ISingleArgReturnStatement<T1, T2>
    {
        global::BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.ICompositeActionBuilder Execute(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto);
    }
}
