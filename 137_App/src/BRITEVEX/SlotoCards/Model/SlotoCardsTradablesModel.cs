using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.SlotoCards.Model
{
    /// <summary>
    /// The albums in which the player holds cards to trade (duplicates).
    /// </summary>
    public class SlotoCardsTradablesModel
    {
        public SlotoCardsTradablesModel(IReadOnlyList<int> albumsWithTradables)
        {
            AlbumsWithTradables = albumsWithTradables;
        }

        public IReadOnlyList<int> AlbumsWithTradables { get; }

        public bool HasTradables(int albumId) => AlbumsWithTradables.Contains(albumId);
    }
}
