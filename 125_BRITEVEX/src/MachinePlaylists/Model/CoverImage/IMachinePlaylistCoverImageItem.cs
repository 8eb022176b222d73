using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.MachinePlaylists.Model.CoverImage
{
    /// <summary>
    /// Взаимодействие с моделью элемента кавера списка игровых автоматов.
    /// </summary>
    public interface IMachinePlaylistCoverImageItem : IDisposable
    {
        /// <summary>
        /// Возращает узел.
        /// </summary>
        AbstractNode Node { get; }

        /// <summary>
        /// Инициализирует изображение обложки.
        /// </summary>
        /// <param name="url">Ссылка. Относительная или полная.</param>
        /// <returns>Признак успешной инициализации.</returns>
        Task<bool> InitCoverImage(string url);
    }
}
