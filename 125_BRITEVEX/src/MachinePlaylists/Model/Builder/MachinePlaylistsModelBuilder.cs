/*
 * Converts a deserialized playlists DTO into the immutable model. The validator gates it first,
 * and any rejection returns the shared Empty instance that the controller checks by reference.
 * Otherwise each playlist DTO is mapped field by field, along with its cover and client info.
 */
using System.Collections.Generic;
using BRITEVEX.MachinePlaylists.Model.Dto;
using BRITEVEX.MachinePlaylists.Model.Validator;

namespace BRITEVEX.MachinePlaylists.Model.Builder
{
    public class MachinePlaylistsModelBuilder : IMachinePlaylistsModelBuilder
    {
        public MachinePlaylistsModel BuildMachinePlaylistsModel(MachinePlaylistsDto? dto)
        {
            if (!MachinePlaylistsDtoValidator.Validate(dto))
            {
                return MachinePlaylistsModel.Empty;
            }

            // The validator guarantees a non-null DTO, a non-empty guid and a non-empty lists
            // array.
            return new MachinePlaylistsModel(dto.guid, BuildMachinePlaylistModel(dto.lists));
        }

        private MachinePlaylistModel[] BuildMachinePlaylistModel(MachinePlaylistDto[] playlistsDto)
        {
            var list = new List<MachinePlaylistModel>(playlistsDto.Length);
            foreach (var playlist in playlistsDto)
            {
                // Each playlist's cover and clientInfo are dereferenced directly, so both must be
                // present in every entry.
                list.Add(new MachinePlaylistModel(playlist.id, playlist.machines,
                    BuildMachinePlaylistCover(playlist.cover), BuildMachinePlaylistClientInfo(playlist.clientInfo),
                    playlist.lastUpdateMillis));
            }

            return list.ToArray();
        }

        private MachinePlaylistCoverModel BuildMachinePlaylistCover(MachinePlaylistCoverDto coverDto)
        {
            return new MachinePlaylistCoverModel(coverDto.type, coverDto.assetId);
        }

        private MachinePlaylistClientInfoModel BuildMachinePlaylistClientInfo(ClientInfoDto infoDto)
        {
            return new MachinePlaylistClientInfoModel(infoDto.expanded, infoDto.displayNumbers);
        }
    }
}
