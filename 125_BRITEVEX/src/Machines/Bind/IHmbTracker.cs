using System;

namespace BRITEVEX.Machines.Bind
{
    /// <summary>
    /// Контракт для слежки за его состояниями.
    /// </summary>
    public interface IHmbTracker
    {
        /// <summary>
        /// Событие изменения состояния бонуса.
        /// </summary>
        event Action<HmbState /*oldState*/, HmbState /*newState*/> HmbStateUpdated;

        /// <summary>
        /// Активирована ли данная функция.
        /// </summary>
        bool IsHmbEnabled { get; }

        /// <summary>
        /// Прокрутка подсказки при старте.
        /// </summary>
        void ShowToolTipStart();

        /// <summary>
        /// Прокрутка подсказки при конце.
        /// </summary>
        void ShowToolTipComplete();

        /// <summary>
        /// Запрос у контроллера состояния бонуса.
        /// </summary>
        HmbState StateHmb { get; }
    }
}
