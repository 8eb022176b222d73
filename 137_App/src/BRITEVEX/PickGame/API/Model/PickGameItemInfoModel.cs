using BRITEVEX.Bundles.API.Model;
using BRITEVEX.PickGame.API.Enum;

namespace BRITEVEX.PickGame.API.Model
{
    /// <summary>A board item: its position on the board, what it holds and the bundle it pays (Empty for none).</summary>
    public class PickGameItemInfoModel
    {
        public PickGameItemInfoModel(int position, PickGameItemType type, BundleModel bundle)
        {
            Position = position;
            Type = type;
            Bundle = bundle;
        }

        public int Position { get; }

        public PickGameItemType Type { get; }

        public BundleModel Bundle { get; }
    }
}
