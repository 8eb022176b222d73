using System.Threading;

namespace BRITEVEX.Adventures.API.EventBus
{
    /// <summary>
    /// Parameters of "BRITEVEX.Adventures"/"GetAdventuresMachineIconUrl": the machine whose adventure icon is asked for.
    /// </summary>
    public class GetAdventuresMachineIconUrlCommandParams
    {
        public int MachineId { get; set; }

        public CancellationToken Token { get; set; }
    }
}
