// Stand-in for the framework's game UI factory contract (SF.Common.View.ISlotomaniaUIFactoryBase), which 125/Pachinko
// casts its IUIFactory to before creating its result popups; the stand-in UI factory is one.
namespace SF.Common.View
{
    public interface ISlotomaniaUIFactoryBase : IUIFactory
    {
    }
}
