using System.Collections.Generic;
using BRITEVEX.Machines.Info;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.MAAS.Machines.Games.Game531
{
    /// <summary>
    /// Конфигурация слотовых компонентов для игры Game531.
    /// </summary>
    public interface ISlotsComponents531Configuration
    {
        /// <summary>
        /// Список идентификаторов иконок скаттеров.
        /// </summary>
        IReadOnlyList<int> ScatterIcons { get; }

        /// <summary>
        /// Идентификаторы иконок с эффектами.
        /// </summary>
        IReadOnlyList<int> HiLowIds { get; }

        /// <summary>
        /// Список идентификаторов малых иконок.
        /// </summary>
        IReadOnlyList<int> LowIconIds { get; }

        /// <summary>
        /// Параметры слота.
        /// </summary>
        SlotParams SlotParams { get; }

        /// <summary>
        /// Сопоставление индексов иконок из эталонной игры и иконок текущей игры, с учетом отражения и сдвигов.
        /// </summary>
        WinLinesMapping[] WinLinesMapping { get; }

        /// <summary>
        /// Конфигурация для синхронизации зацикленных барабанов.
        /// </summary>
        IFakeReelsConfig[] FakeReelsConfigs { get; }

        /// <summary>
        /// Возвращает список Id иконок, которые нужно заменить в зависимости от анимации фейк-барабанов.
        /// </summary>
        IReadOnlyList<int> IconsToReplaceOnFakeReelsIds { get; }

        /// <summary>
        /// Массив с индексами игровых полей на которых нужно отображать скаттеры во фриспинах.
        /// </summary>
        int[] GameFields { get; }

        /// <summary>
        /// Массив с идентификаторами скаттеров во фриспинах.
        /// </summary>
        int[] IconsIds { get; }

        /// <summary>
        /// Минимальное количество скаттеров для отображения.
        /// </summary>
        int MinScatters { get; }

        /// <summary>
        /// Максимальное количество скаттеров для отображения.
        /// </summary>
        int MaxScatters { get; }

        /// <summary>
        /// Конфигурация количества фриспинов в зависимости от количества скаттеров.
        /// </summary>
        Dictionary<int, int> ExtraFreeSpinsScatterValueMap { get; }

        /// <summary>
        /// Id фичи для начисления дополнительных фриспинов.
        /// </summary>
        string ExtraFreeSpinsFeatureId { get; }

        /// <summary>
        /// Путь к ассетам для анимации появления скаттеров.
        /// </summary>
        string ScatterRevealPath { get; }

        /// <summary>
        /// Название анимации появления скаттера.
        /// </summary>
        string ScatterRevealAnim { get; }

        /// <summary>
        /// Имя контейнера в моделе с анимированными иконками.
        /// </summary>
        string AnimIconsHolder { get; }

        /// <summary>
        /// Конфигурация для групп иконок используемых для поиска последовательностей меньше 5ти на билетах.
        /// </summary>
        GroupsIconComparerInfo[] IconComparerInfos { get; }

        /// <summary>
        /// Словарь ключей для создания призового фонда общего и для текущей игры.
        /// </summary>
        Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; }
    }
}
