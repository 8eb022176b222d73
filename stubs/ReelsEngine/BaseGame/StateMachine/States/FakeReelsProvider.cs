// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.States.FakeReelsProvider is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine.States
{
    public partial class FakeReelsProvider
    {
        public FakeReelsProvider() { }
        public virtual void ApplyInitRules() { }
        public virtual void ApplyStartGameResponse() { }
        public FakeReelsProvider(dynamic iconEnumerator, global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.IFakeReelsConfig fakeReelsConfig, global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx startGameResponse) { }
        public virtual void SetEnumeratorInitialReels(dynamic arg0) { }
    }
}
