using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.MachinePlaylists.Model;

namespace BRITEVEX.MachinePlaylists.Service
{
    /// <summary>
    /// Взаимодействие с сервисом доступных списков игровых автоматов.
    /// </summary>
    public interface IMachinePlaylistsService
    {
        /// <summary>
        /// Запрашивает доступные списки игровых автоматов с сервера.
        /// </summary>
        /// <param name="stopToken">Токен на отмену задачи.</param>
        /// <returns>Задача на запрос доступных списков игровых автоматов с сервера.</returns>
        Task<MachinePlaylistsModel> RequestMachinePlaylists(CancellationToken stopToken);
    }
}
