using BRITEVEX.MachinePlaylists.API.Model;

namespace BRITEVEX.MachinePlaylists.Model.Builder
{
    /// <summary>
    /// Строит модель отображения определённого списка игровых автоматов.
    /// </summary>
    public interface IMachinePlaylistViewModelBuilder
    {
        /// <summary>
        /// Строит модель отображения определённого списка игровых автоматов.
        /// </summary>
        /// <param name="index">Индекс списка игровых автоматов.</param>
        /// <param name="playlistsId">Идентификатор всех списков игровых автоматов.</param>
        /// <param name="slotMachines">Список игровых автоматов.</param>
        /// <param name="clientInfoModel">Модель с информацией о локализованной копии для конкретного списка.</param>
        /// <param name="coverAssetsModel">dynamic-ассеты конкретного списка.</param>
        /// <returns>Модель отображения определённого списка игровых автоматов.</returns>
        MachinePlaylistViewModel Build(
            int index,
            string playlistsId,
            int[] slotMachines,
            MachinePlaylistClientInfoModel clientInfoModel,
            MachinePlaylistsDynamicAssetsModel coverAssetsModel);
    }
}
