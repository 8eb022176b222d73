// Written from the program's callers: BRITEVEX.Jackpot.API.Events.StartJackpotEvent, raised by a slot's jackpot mini-game
// component with the mini-game's creation (its server answer to come); the jackpot starter runs the mini-game and
// completes it, which ends the component's wait (Result).

namespace BRITEVEX.Jackpot.API.Events
{
    public partial class StartJackpotEvent : global::Core.Controllers.Infra.Events.IEvent
    {
        private readonly global::System.Threading.Tasks.TaskCompletionSource<object> _result = new global::System.Threading.Tasks.TaskCompletionSource<object>();

        public StartJackpotEvent() { }
        public StartJackpotEvent(global::System.Threading.Tasks.Task<global::BRITEVEX.Jackpot.API.Dto.JackpotCreateMinigameResponse> item1)
        {
            MinigameResponseTask = item1;
        }
        public virtual void Complete() => _result.TrySetResult(null);
        public virtual global::System.Threading.Tasks.Task<global::BRITEVEX.Jackpot.API.Dto.JackpotCreateMinigameResponse> MinigameResponseTask { get; set; }
        public virtual global::System.Threading.Tasks.Task Result => _result.Task;
    }
}
