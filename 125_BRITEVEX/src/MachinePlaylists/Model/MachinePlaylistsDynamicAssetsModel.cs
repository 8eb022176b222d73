/*
 * Holds the three cover texts and two image nodes loaded for one playlist. The view model builder
 * copies them, and the controller disposes the nodes when clearing.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.MachinePlaylists.Model
{
    public class MachinePlaylistsDynamicAssetsModel
    {
        public readonly string PlaylistName;
        public readonly string PlaylistDescription;
        public readonly string PlaylistTextColor;
        public readonly AbstractNode? CoverBackground;
        public readonly AbstractNode? CoverContent;

        public MachinePlaylistsDynamicAssetsModel(string playlistName, string playlistDescription,
            string playlistTextColorTextColor, AbstractNode? coverBackground, AbstractNode? coverContent)
        {
            PlaylistName = playlistName;
            PlaylistDescription = playlistDescription;
            PlaylistTextColor = playlistTextColorTextColor;
            CoverBackground = coverBackground;
            CoverContent = coverContent;
        }

        /// <summary>
        /// Shared failure marker with empty strings and null nodes. The loader returns this exact
        /// instance on every failure, and the controller detects it by reference.
        /// </summary>
        public static readonly MachinePlaylistsDynamicAssetsModel Empty =
            new MachinePlaylistsDynamicAssetsModel(string.Empty, string.Empty, string.Empty, null, null);
    }
}
