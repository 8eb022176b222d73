// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Events.StartJackpotEvent is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Events
{
    public partial class StartJackpotEvent : global::Core.Controllers.Infra.Events.IEvent
    {
        public StartJackpotEvent() { }
        public virtual void Complete() { }
        public virtual dynamic MinigameResponseTask { get; set; }
        public virtual global::System.Threading.Tasks.Task Result { get; set; }
        public StartJackpotEvent(dynamic item1) { }
    }
}
