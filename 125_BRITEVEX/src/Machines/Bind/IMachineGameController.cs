using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Bind
{
    /// <summary>
    /// Контракт слотового игрового контроллера.
    /// </summary>
    public interface IMachineGameController
    {
        /// <summary>
        /// Возвращает верхнюю панельку.
        /// </summary>
        IFaceliftMachinesTopPanel MachineTopPanel { get; }

        /// <summary>
        /// Возвращает контроллер прелоадера слота.
        /// </summary>
        ISlotPreloaderController SlotPreloaderController { get; }

        /// <summary>
        /// Перенапрявляем контроллер.
        /// </summary>
        /// <param name="result">Результат прелоадера.</param>
        Task Redirect(IPreloaderResult result);

        /// <summary>
        /// Регстрируем типы.
        /// </summary>
        /// <param name="allMachinesSharedSfTypes">Все типы.</param>
        void RegisterTypes(IEnumerable<TypeInfo> allMachinesSharedSfTypes);

        /// <summary>
        /// Оповещает о первоначальной её инициализации.
        /// </summary>
        /// <param name="contestId">Идентификатор КС.</param>
        void OnInitialization(long contestId);

        /// <summary>
        /// Вызывается при закрытии игры.
        /// </summary>
        void OnDispose();
    }
}
