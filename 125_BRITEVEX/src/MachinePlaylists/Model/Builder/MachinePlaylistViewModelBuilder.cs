/*
 * Turns one playlist's id, machine ids, client flags and loaded cover assets into its view model,
 * copying the cover texts and image nodes.
 */
using BRITEVEX.MachinePlaylists.API.Model;

namespace BRITEVEX.MachinePlaylists.Model.Builder
{
    public class MachinePlaylistViewModelBuilder : IMachinePlaylistViewModelBuilder
    {
        public MachinePlaylistViewModel Build(int index, string playlistId, int[] slotMachines,
            MachinePlaylistClientInfoModel clientInfoModel, MachinePlaylistsDynamicAssetsModel coverAssetsModel)
        {
            // Expanding is honoured only when the server requests it and there are at least two
            // machines. For example, Expanded true with one machine gives false.
            var isValidExpanding = clientInfoModel.Expanded && slotMachines.Length > 1;

            return new MachinePlaylistViewModel(index, playlistId, slotMachines, isValidExpanding,
                clientInfoModel.DisplayNumbers)
            {
                PlaylistTextColor = coverAssetsModel.PlaylistTextColor,
                PlaylistDescription = coverAssetsModel.PlaylistDescription,
                CoverBackground = coverAssetsModel.CoverBackground,
                CoverContent = coverAssetsModel.CoverContent,
                PlaylistName = coverAssetsModel.PlaylistName
            };
        }
    }
}
