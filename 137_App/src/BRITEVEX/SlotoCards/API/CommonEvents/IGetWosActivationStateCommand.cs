using System.Threading.Tasks;

namespace BRITEVEX.SlotoCards.API.CommonEvents
{
    /// <summary>The wheel of stars' state for an album collection older than the second wheel's first one.</summary>
    public interface IGetWosActivationStateCommand
    {
        Task<WosActivationState> Execute(int collectionId);
    }
}
