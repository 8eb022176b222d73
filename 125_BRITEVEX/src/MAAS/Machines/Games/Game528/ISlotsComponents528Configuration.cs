using System.Collections.Generic;
using BRITEVEX.Machines.Info;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.MAAS.Machines.Games.Game528
{
    /// <summary>
    /// Конфигурация слотовых компонентов для игры Game528.
    /// </summary>
    public interface ISlotsComponents528Configuration
    {
        /// <summary>
        /// Идентификаторы иконок скаттеров.
        /// </summary>
        IReadOnlyList<int> ScatterIcons { get; }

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
        /// Возвращает конфигурацию для синхронизации зацикленных барабанов.
        /// </summary>
        List<SyncedReel> SyncedReels { get; }

        /// <summary>
        /// Возвращает список идентификаторов иконок, которые заменятся перед фри спинами.
        /// </summary>
        IReadOnlyList<int> IconIdsForReplacementBeforeFs { get; }

        /// <summary>
        /// Возвращает список идентификаторов иконок, которые заменятся после фри спинов.
        /// </summary>
        IReadOnlyList<int> IconIdsForReplacementAfterFs { get; }

        /// <summary>
        /// Возвращает индекс барабана, в котором на выигрышной линии могут быть 5 wide иконок.
        /// </summary>
        int ReelWithWideIconsIndex { get; }

        /// <summary>
        /// Возвращает список индексов барабанов, которые требуют начальной анимации.
        /// </summary>
        IReadOnlyList<int> ReelsForCorrection { get; }

        /// <summary>
        /// Словарь ключей для создания призового фонда общего и для текущей игры.
        /// </summary>
        Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; }

        /// <summary>
        /// Возвращает список конфигураций для антиципатора, который реагирует на выпадения иконок.
        /// </summary>
        IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; }

        /// <summary>
        /// Возвращает список конфигураций для геометрических зон игрового поля.
        /// </summary>
        List<GameFieldGeometryModel> AnticipationGameFieldsGeometryList { get; }

        /// <summary>
        /// Общее количество иконок.
        /// </summary>
        int TotalIconsAmount { get; }

        /// <summary>
        /// Соответствия id иконки и звука.
        /// </summary>
        KeyValuePair<int, int>[] IconSoundMapping { get; }
    }
}
