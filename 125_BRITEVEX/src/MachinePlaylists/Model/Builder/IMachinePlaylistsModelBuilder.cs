using BRITEVEX.MachinePlaylists.Model.Dto;

namespace BRITEVEX.MachinePlaylists.Model.Builder
{
    /// <summary>
    /// Строит модель списков доступных игровых автоматов.
    /// </summary>
    public interface IMachinePlaylistsModelBuilder
    {
        /// <summary>
        /// Строит модель для определения имеющихся доступных списков игровых автоматов.
        /// </summary>
        /// <param name="dto">С сервера приходят данные о доступных списках игровых автоматов и ассетах для каждого списка доступных игровых автоматов (обложка записи, иконка, заголовок) для каждой локализации.</param>
        /// <returns>Модель списков доступных игровых автоматов</returns>
        MachinePlaylistsModel BuildMachinePlaylistsModel(MachinePlaylistsDto dto);
    }
}
