using System;
using System.Collections.Generic;
using BRITEVEX.Games.API.View;
using Monosyne.Scene.V3;

namespace BRITEVEX.MachinePlaylists.API.Model
{
    /// <summary>
    /// One machine playlist banner of the lobby list: the playlist (its place in the list, its id, its games in order),
    /// what the banner shows (texts, text color, cover images, the games' icons), its state (expanded, width, the
    /// view showing it, its animations' lengths) and the player's taps on it, which its view reports (expand,
    /// collapse, a game's icon) and the playlists controller handles.
    /// </summary>
    public class MachinePlaylistViewModel
    {
        public MachinePlaylistViewModel(int index, string playlistId, int[] slotMachines, bool expanded, bool displayNumbers)
        {
            Index = index;
            PlaylistId = playlistId;
            SlotMachines = new List<int>(slotMachines);
            Expanded = expanded;
            DisplayNumbers = displayNumbers;
        }

        /// <summary>(playlist index, machines count)</summary>
        public event Action<int, int> PlaylistExpandClick;

        /// <summary>(playlist index, machines count)</summary>
        public event Action<int, int> PlaylistCollapseClick;

        /// <summary>(playlist index, game id)</summary>
        public event Action<int, int> GameIconClick;

        public int Index { get; }

        public string PlaylistId { get; }

        public List<int> SlotMachines { get; }

        public int MachinesCount => SlotMachines.Count;

        public bool Expanded { get; set; }

        public bool DisplayNumbers { get; }

        public string PlaylistName { get; set; }

        public string PlaylistDescription { get; set; }

        public string PlaylistTextColor { get; set; }

        public AbstractNode CoverBackground { get; set; }

        public AbstractNode CoverContent { get; set; }

        public List<IGameIconNode> PlaylistIcons { get; } = new List<IGameIconNode>();

        public int Width { get; set; }

        public object View { get; set; }

        public int IntroDuration { get; set; }

        public int OutroDuration { get; set; }

        public void OnPlaylistExpand() => PlaylistExpandClick?.Invoke(Index, MachinesCount);

        public void OnPlaylistCollapse() => PlaylistCollapseClick?.Invoke(Index, MachinesCount);

        public void OnGameIconClick(int gameId) => GameIconClick?.Invoke(Index, gameId);
    }
}
