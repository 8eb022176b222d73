using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Machines.Bind
{
    /// <summary>
    /// Контракт контроллера слотового прелоадера.
    /// </summary>
    public interface ISlotPreloaderController
    {
        /// <summary>
        /// Получить контроллер.
        /// </summary>
        ControllerBase GetControllerBase { get; }

        /// <summary>
        /// Результат прелоадера.
        /// </summary>
        Task<IPreloaderResult> PreloaderResult1 { get; }
    }
}
