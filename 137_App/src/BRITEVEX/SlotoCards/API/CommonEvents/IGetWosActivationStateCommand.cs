// Stand-in written from the program's callers: BRITEVEX.SlotoCards.API.CommonEvents.IGetWosActivationStateCommand is used here but not held by this program.

namespace BRITEVEX.SlotoCards.API.CommonEvents
{
    public partial interface IGetWosActivationStateCommand
    {
        global::System.Threading.Tasks.Task<global::BRITEVEX.SlotoCards.API.CommonEvents.WosActivationState> Execute(int collectionId);
    }
}
