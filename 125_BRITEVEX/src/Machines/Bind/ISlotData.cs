using System;
using System.Collections.Generic;
using Autofac;
using BRITEVEX.Games.API.Api;

namespace BRITEVEX.Machines.Bind
{
    /// <summary>
    /// Контракт который описываем ресурс игры.
    /// </summary>
    public interface ISlotData : IDisposable
    {
        /// <summary>
        /// Список компонентов.
        /// </summary>
        /// <param name="scope">Скоуп.</param>
        /// <returns>Компоненты.</returns>
        ISlotComponent[] SlotComponents(ILifetimeScope scope);

        /// <summary>
        /// Слот на широком режиме.
        /// </summary>
        bool IsWide { get; }

        /// <summary>
        /// Тип информации которая предоставляет список компонентов.
        /// </summary>
        Type ComponentsInfoType { get; }

        /// <summary>
        /// Регистриуем слотовые типы.
        /// </summary>
        /// <param name="builder">Строитель.</param>
        void RegisterSlotTypes(ContainerBuilder builder);

        /// <summary>
        /// Возвращает список компонентов которые могут обеспечить старт игры.
        /// </summary>
        IEnumerable<IComponentType> ComponentsTypes { get; }

        /// <summary>
        /// Мапа версий протоколов.
        /// ключ - тип компонента, напрример GameId
        /// значение - версия последней версии, напрример 4.
        /// </summary>
        IReadOnlyDictionary<string, int> ProtocolVersionMap { get; }

        /// <summary>
        /// Тип API, посредством которого отправляются серверные игровые запросы.
        /// </summary>
        ApiType ApiType { get; }
    }
}
