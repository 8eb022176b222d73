using BRITEVEX.FeatureMachineCommon.Api;
using SF.Common.UI;

namespace BRITEVEX.TrophyMachine.API.Context
{
    /// <summary>A request to open the trophy machine of a kind ("trophy") in a view context.</summary>
    public class TrophyMachineContext : IMachineViewContext
    {
        public TrophyMachineContext(IViewContext viewContext, string machineType)
        {
            ViewContext = viewContext;
            MachineType = machineType;
        }

        public IViewContext ViewContext { get; }

        public string MachineType { get; }
    }
}
