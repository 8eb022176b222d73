// Stand-in written from the program's callers: BRITEVEX.Shared.GameMode.ICanvasFactoryRegister is used here but not held by this program.

namespace BRITEVEX.Shared.GameMode
{
    public partial interface ICanvasFactoryRegister
    {
        void RegisterFactoryWithId(string arg0, global::BRITEVEX.Contracts.Property.CanvasFactory factory);
        void UnRegisterFactory(string arg0);
    }
}
