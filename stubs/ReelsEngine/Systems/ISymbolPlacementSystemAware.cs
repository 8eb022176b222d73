// Stand-in for the reel engine's contract (ReelsEngine.Systems.ISymbolPlacementSystemAware), written from the program's
// callers: an icon enumerator that is told the engine's symbol placement system (and gives it back).
namespace ReelsEngine.Systems
{
    public partial interface ISymbolPlacementSystemAware
    {
        SymbolPlacementSystem SymbolPlacementSystem { get; set; }
    }
}
