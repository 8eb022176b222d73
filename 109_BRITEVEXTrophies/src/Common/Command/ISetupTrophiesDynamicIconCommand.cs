/*
 * Contract for applying a machine icon model to a view that accepts either a dynamic or a static
 * icon.
 */
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Common.View;

namespace BRITEVEX.Trophies.Common.Command
{
    public interface ISetupTrophiesDynamicIconCommand
    {
        void Setup(TrophiesMachineIconModel machineIconModel, ITrophiesMachineIconView view);
    }
}
