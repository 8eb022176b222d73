using System.Threading.Tasks;
using BRITEVEX.MachinePlaylists.Model.Dto;

namespace BRITEVEX.MachinePlaylists.API
{
    /// <summary>
    /// Взаимодействие с API для списков игровых автоматов.
    /// </summary>
    public interface IMachinePlaylistsApi
    {
        
        /// <summary>
        /// Возвращает задачу на запрос списков игровых автоматов.
        /// </summary>
        /// <returns>Задача на запрос списков игровых автоматов.</returns>
        Task<MachinePlaylistsDto> GetMachinePlaylists();
    }
}
