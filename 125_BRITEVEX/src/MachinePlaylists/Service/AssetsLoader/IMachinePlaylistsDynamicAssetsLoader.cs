using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.MachinePlaylists.Model;

namespace BRITEVEX.MachinePlaylists.Service.AssetsLoader
{
    /// <summary>
    /// Взаимодействие с загрузчиком dynamic-ассетов.
    /// </summary>
    public interface IMachinePlaylistsDynamicAssetsLoader
    {
        /// <summary>
        /// Загружет dynamic-ассеты.
        /// </summary>
        /// <param name="assetsId">Идентификатор dynamic-ассетов.</param>
        /// <param name="token">Токен на отмену выполняемой задачи.</param>
        /// <returns>Задачу на загрузку dynamic-ассетов.</returns>
        Task<MachinePlaylistsDynamicAssetsModel> Load(string assetsId, CancellationToken token);
    }
}
