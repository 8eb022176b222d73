// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Interactor.TaskUtils is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Interactor
{
    public partial class TaskUtils
    {
        public static global::System.Threading.Tasks.Task CompletedTask { get; set; }
    }
}
