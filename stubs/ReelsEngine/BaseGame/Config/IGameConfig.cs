// Stand-in written from the program's callers: ReelsEngine.BaseGame.Config.IGameConfig is used here but not held by this program.

namespace ReelsEngine.BaseGame.Config
{
    using BRITEVEX.Machines.Slots.Config;
    public partial interface IGameConfig
    {
        global::ReelsEngine.BaseGame.Config.IAnticipationConfig AnticipationConfig { get; }
        global::ReelsEngine.BaseGame.Config.ISpinConfig FreeSpinConfig { get; }
        global::ReelsEngine.BaseGame.Config.ISpinConfig GiftSpinConfig { get; }
        global::ReelsEngine.BaseGame.Config.ISpinConfig RegularSpinConfig { get; }
        global::ReelsEngine.BaseGame.Config.IStaticConfig StaticConfig { get; }
    }
}
