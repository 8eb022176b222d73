/*
 * Mutable symbol record with an id, height, width and SymbolTypes flags, plus its own Copy.
 */
namespace BRITEVEX.Machines.Slots.Components.FakeReels.Models
{
    public interface ISymbolInfo
    {
        int Id { get; set; }
        
        int Height { get; set; }
        
        int Width { get; set; }
        
        SymbolTypes Type { get; set; }

        ISymbolInfo Copy();
    }
}
