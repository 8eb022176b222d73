// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.ICanvasInSlotInitializer is used here but not held by this program.

namespace BRITEVEX.Contracts.Property
{
    public partial interface ICanvasInSlotInitializer
    {
        void Deinitialize();
        void Initialize(global::SF.Common.View.CanvasFactory.ICanvasFactory arg0);
    }
}
