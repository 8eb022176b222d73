/*
 * Checks only the top level of a playlists DTO. It logs an error and returns false for a null DTO,
 * a null or empty guid, or a null or empty lists array; individual playlists are not inspected.
 */
using Linq.Extras;
using BRITEVEX.MachinePlaylists.Model.Dto;
using XLog;

namespace BRITEVEX.MachinePlaylists.Model.Validator
{
    public static class MachinePlaylistsDtoValidator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MachinePlaylistsDtoValidator));

        public static bool Validate(MachinePlaylistsDto? dto)
        {
            if (dto == null)
            {
                Log.Error("Machine playlists dto is null");
                return false;
            }

            if (dto.guid.IsNullOrEmpty())
            {
                Log.Error("Machine playlists guid is null or empty");
                return false;    
            }

            if (dto.lists == null || dto.lists.Length == 0)
            {
                Log.Error($"Invalid lists value {dto.lists}");
                return false;
            }

            return true;
        }
    }
}
