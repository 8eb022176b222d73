// The fake reels' symbol (BRITEVEX.Machines.Slots.Components.FakeReels.Models.SymbolInfo), written for the reel set builder:
// an icon id with its size and type, as the rules read and change them.
namespace BRITEVEX.Machines.Slots.Components.FakeReels.Models
{
    public class SymbolInfo : ISymbolInfo
    {
        public SymbolInfo(int id, SymbolTypes type = SymbolTypes.Default, int width = 1, int height = 1)
        {
            Id = id;
            Type = type;
            Width = width;
            Height = height;
        }

        public int Id { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        public SymbolTypes Type { get; set; }

        public ISymbolInfo Copy() => new SymbolInfo(Id, Type, Width, Height);
    }
}
