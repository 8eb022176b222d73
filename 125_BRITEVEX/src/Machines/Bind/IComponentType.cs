using System;

namespace BRITEVEX.Machines.Bind
{
    /// <summary>
    /// Описание типа слотового компонента.
    /// </summary>
    public interface IComponentType
    {
        /// <summary>
        /// Базовый тип компонента.
        /// </summary>
        Type BaseType { get; }

        /// <summary>
        /// Тип компонента.
        /// </summary>
        Type Type { get; }

        /// <summary>
        /// Дополнительные типы, под которыми доступен компонент.
        /// </summary>
        Type[] AliasTypes { get; }
    }
}
