// Stand-in written from the program's callers: BRITEVEX.GameSharing.API.Model.SlotShareEvent is used here but not held by this program.

namespace BRITEVEX.GameSharing.API.Model
{
    public partial class SlotShareEvent : global::Core.Controllers.Infra.Events.IEvent
    {
        public SlotShareEvent() { }
        public virtual dynamic ShareTask { get; set; }
        public virtual global::BRITEVEX.Sharing.API.Model.ISharing Sharing { get; set; }
        public SlotShareEvent(global::System.Threading.Tasks.TaskCompletionSource<global::BRITEVEX.Sharing.API.Command.ShareResult> taskCompletionSource, dynamic model, dynamic doubleMiniBonus) { }
    }
}
