// Written from the program's callers: BRITEVEX.Shared.GameMode.ICanvasFactoryRegister, where a screen controller registers its
// canvas by id (the machine's "SlotController" and "SlotCompositeController") for the features that draw on it to resolve,
// and takes it back when it goes.
using SF.Common.View.CanvasFactory;

namespace BRITEVEX.Shared.GameMode
{
    public interface ICanvasFactoryRegister
    {
        void RegisterFactoryWithId(string id, ICanvasFactory factory);

        void UnRegisterFactory(string id);
    }
}
