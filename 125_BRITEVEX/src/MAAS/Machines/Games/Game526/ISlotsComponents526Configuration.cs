using System.Collections.Generic;
using BRITEVEX.Machines.Info;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.MAAS.Machines.Games.Game526
{
    /// <summary>
    /// Конфигурация слотовых компонентов для игры Game526.
    /// </summary>
    public interface ISlotsComponents526Configuration
    {
        /// <summary>
        /// Возвращает идентификатор набора ассетов для тултипов.
        /// </summary>
        string AssetsId { get; }

        /// <summary>
        /// Возвращает идентификатор набора ассетов для тултипов новичкам.
        /// </summary>
        string NewPlayerTooltipAssetsId { get; }

        /// <summary>
        /// Возвращает конфигурацию тултипов.
        /// </summary>
        string TooltipsConfiguration { get; }

        /// <summary>
        /// Возвращает конфигурацию тултипов для новичков.
        /// </summary>
        string NewPlayerTooltipConfiguration { get; }

        /// <summary>
        /// Идентификаторы иконок скаттеров.
        /// </summary>
        int[] ScatterIcons { get; }

        /// <summary>
        /// Идентификаторы иконок вайлдов.
        /// </summary>
        int[] WildFsIcons { get; }

        /// <summary>
        /// Идентификаторы иконок с эффектами.
        /// </summary>
        IReadOnlyList<int> HiLowIds { get; }

        /// <summary>
        /// Идентификаторы мелких иконок.
        /// </summary>
        IReadOnlyList<int> LowIconsIds { get; }

        /// <summary>
        /// Параметры слота.
        /// </summary>
        SlotParams SlotParams { get; }

        /// <summary>
        /// Сопоставление индексов иконок из эталонной игры и иконок текущей игры, с учетом отражения и сдвигов.
        /// </summary>
        WinLinesMapping[] WinLinesMapping { get; }

        /// <summary>
        /// Сопоставление индексов иконок в инфо и индексов иконок в ассетах.
        /// </summary>
        KeyValuePair<int, int>[] IconMapping { get; }

        /// <summary>
        /// Соответствия id иконки и звуку, который должна запускать анимация иконки.
        /// </summary>
        KeyValuePair<int, int>[] SoundMapping { get; }

        /// <summary>
        /// Максимальное количество иконок на барабане.
        /// </summary>
        int MaxIconCount { get; }

        /// <summary>
        /// Задержка для быстрых самоостановок.
        /// </summary>
        int DelayBetweenFastSpins { get; }

        /// <summary>
        /// Задержка перед отображением линий выигрыша.
        /// </summary>
        int DelayBeforeWinLinesAnimation { get; }

        /// <summary>
        /// Задержка перед демонстрацией начала фриспинов.
        /// </summary>
        int DelayBeforeStartingFreeSpins { get; }

        /// <summary>
        /// Возвращает ключ, по которому был сохранен средний размер ставки в магазине.
        /// </summary>
        string AverageBetKey { get; }

        /// <summary>
        /// Возвращает строку с описанием типа сообщения AverageBetMessageType.
        /// </summary>
        string AverageBetMessageType { get; }

        /// <summary>
        /// Возвращает имя стейта к которому фон должен переключиться после закрытия попапа проигрыша во время фриспинов (для регулярного прокрута).
        /// </summary>
        string SlotBgRegularSpinStateName { get; }

        /// <summary>
        /// Возвращает имя стейта к которому фон должен переключиться после закрытия попапа проигрыша во время фриспинов (для фриспинов).
        /// </summary>
        string SlotBgFreeSpinStateName { get; }

        /// <summary>
        /// Возвращает путь к ассетам попапа проигрыша.
        /// </summary>
        string FreeSpinsLosePopupPath { get; }

        /// <summary>
        /// Возвращает путь с паттерном к ассетам попапа интро фриспинов.
        /// </summary>
        string FreeSpinsIntroPopupPatternPath { get; }

        /// <summary>
        /// Возвращает имя начального стейта анимации проветки в начале фриспинов.
        /// </summary>
        string FreeSpinsIntroStartState { get; }

        /// <summary>
        /// Возвращает имя зацикленного стейта анимации проветки в начале фриспинов.
        /// </summary>
        string FreeSpinsIntroLoopState { get; }

        /// <summary>
        /// Возвращает идентификатор эвента, который выпускается для открытия попапа выбора бонусов Lucy.
        /// </summary>
        string ShowLucyChoicePopupEventId { get; }

        /// <summary>
        /// Возвращает путь к резурсу, в котором находится попап выбора бонусов Lucy.
        /// </summary>
        string LucyChoicePopupPath { get; }

        /// <summary>
        /// Возвращает идентификатор холдера, в который может быть встроен вайлд Lucy.
        /// </summary>
        string WildFeatureHolderId { get; }

        /// <summary>
        /// Возвращает заголовок фриспинов в формате "Фриспин из X".
        /// </summary>
        string FreeSpinsTitle { get; }

        /// <summary>
        /// Возвращает идентификатор счетчика оставшихся фриспинов.
        /// </summary>
        string FreeSpinsCurrentCounter { get; }

        /// <summary>
        /// Возвращает идентификатор счетчика общего числа фриспинов.
        /// </summary>
        string FreeSpinsTotalCounter { get; }

        /// <summary>
        /// Возвращает идентификатор ноды с лампочками, которые гаснут после окончания фриспина.
        /// </summary>
        string FreeSpinsLightsId { get; }

        /// <summary>
        /// Возвращает количество лампочек.
        /// </summary>
        int FreeSpinsLightsCounter { get; }

        /// <summary>
        /// Возвращает список идентификаторов иконок с множителями к выигрышу.
        /// </summary>
        List<int> MultiplierAnticipatorIconIds { get; }

        /// <summary>
        /// Возвращает словарь со связями id иконок с множителями и id иконок, которые должны отображаться перед стартом спинов.
        /// </summary>
        /// <returns>Возвращает словарь со связями id иконок с множителями и id иконок, которые должны отображаться перед стартом спинов.</returns>
        Dictionary<int, int> MultiplierIconReplacerBeforeViewReels { get; }

        /// <summary>
        /// Возвращает словарь со связями id иконок с множителями и id иконок, которые должны отображаться после анимации предварительной остановки.
        /// </summary>
        /// <returns>Словарь со связями id иконок с множителями и id иконок, которые должны отображаться после анимации предварительной остановки.</returns>
        Dictionary<int, int> MultiplierIconReplacerAfterAnticipator { get; }

        /// <summary>
        /// Возвращает список конфигураций для антиципатора, который реагирует на выпадения иконок.
        /// </summary>
        IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; }

        /// <summary>
        /// Возвращает список конфигураций для геометрических зон игрового поля.
        /// </summary>
        List<GameFieldGeometryModel> AnticipationGameFieldsGeometryList { get; }

        /// <summary>
        /// Паттерн к префабу твинка для бонус иконки.
        /// </summary>
        string AnticipationBonusTwinkPattern { get; }

        /// <summary>
        /// Id иконок, которые поддерживает твинк.
        /// </summary>
        int[] AnticipationBonusTwinkIds { get; }

        /// <summary>
        /// Паттерн к префабу твинка для иконок с множителями.
        /// </summary>
        string AnticipationMultipliersTwinkPattern { get; }

        /// <summary>
        /// Id иконок, которые поддерживает твинк.
        /// </summary>
        int[] AnticipationMultipliersTwinkIds { get; }

        /// <summary>
        /// Паттерн к префабу твинка для вайлд иконки.
        /// </summary>
        string AnticipationWildTwinkPattern { get; }

        /// <summary>
        /// Id иконок, которые поддерживает твинк.
        /// </summary>
        int[] AnticipationWildTwinkIds { get; }

        /// <summary>
        /// Возвращает паттерн с именами префабов и ключом квеста для компонента предварительных остановок.
        /// </summary>
        string[] AnticipationHighlightPattern { get; }

        /// <summary>
        /// Возвращает список идентификаторов фиксированных иконок.
        /// </summary>
        int[] AnticipationHighlightIds { get; }

        /// <summary>
        /// Список с айдишниками иконок, которые могут затемняться на выбранных анимациях.
        /// </summary>
        int[] AnticipationDimmingIds { get; }

        /// <summary>
        /// Возвращает идентификатор холдера, в который может быть встроена фича Precog.
        /// </summary>
        string PrecogFeatureHolderId { get; }

        /// <summary>
        /// Возвращает идентификатор контейнера верхней панельки.
        /// </summary>
        string TopPanelContainerId { get; }

        /// <summary>
        /// Идентификатор кнопки гемов для Lucy Cruise.
        /// </summary>
        string GemsButtonId { get; }

        /// <summary>
        /// Возвращает идентификатор кнопки магазина для Lucy Cruise.
        /// </summary>
        string ShopButtonId { get; }

        /// <summary>
        /// Возвращает идентификатор контейнера со счетчиком баланса в магазине.
        /// </summary>
        string StoreBalanceContainerId { get; }

        /// <summary>
        /// Идентификатор счетчика баланса в магазине для Lucy Cruise.
        /// </summary>
        string StoreBalanceCounterId { get; }

        /// <summary>
        /// Возвращает идентификатор контейнера, в котором находятся все элементы визуального отображения водяных знаков.
        /// </summary>
        string WatermarksHolder { get; }

        /// <summary>
        /// Возвращает имя компонента, соответствующего визуальному отображению водяных знаков.
        /// </summary>
        string WatermarksName { get; }

        /// <summary>
        /// Возвращает ключ компонента, соответствующего визуальному отображению водяных знаков.
        /// </summary>
        string WatermarksKey { get; }
        
        /// <summary>
        /// Возвращает тип анимации водяных знаков.
        /// </summary>
        string WatermarksAnimationType { get; }

        /// <summary>
        /// Позиция водяных знаков на экране.
        /// </summary>
        string WatermarksLocation { get; }

        /// <summary>
        /// Идентификатор элемента, к которому должны лететь вотермарки.
        /// </summary>
        string WatermarksFlyTargetId { get; }

        /// <summary>
        /// Колическтво миллисекунд, за которое должен пролететь водяной знак до точки назначения.
        /// </summary>
        int WatermarksFlyDuration { get; }

        /// <summary>
        /// Возвращает процент от начального размера, на который следует увеличить иконку при приземлении.
        /// </summary>
        int WatermarksBounceScalePercentage { get; }

        /// <summary>
        /// Возвращает отношение сторона-к-стороне водяного знака в пикселях.
        /// </summary>
        int WatermarksSizeAspectRatio { get; }

        /// <summary>
        /// Возвращает путь по которому можно загрузить ассеты со статическими изображениями водяных знаков.
        /// </summary>
        string WatermarksResourcePath { get; }

        /// <summary>
        /// Возвращает путь по которому можно загрузить ассеты со анимациями водяных знаков.
        /// </summary>
        string WatermarksAnimationResourcePath { get; }

        /// <summary>
        /// Возвращает путь по которому можно загрузить ссылку на ассет с утилитами анимации водяных знаков.
        /// </summary>
        string WatermarksAnimationUtilsResourcePath { get; }

        /// <summary>
        /// Возвращает идентификатор звука водяного знака в момент остановки.
        /// </summary>
        string WatermarksStopSoundId { get; }

        /// <summary>
        /// Возвращает идентификатор звука водяного знака в момент начала полета.
        /// </summary>
        string WatermarksFlySoundId { get; }
        
        /// <summary>
        /// Возвращает идентификатор звука водяного знака в момент приземления.
        /// </summary>
        string WatermarksCollectSoundId { get; }
        
        /// <summary>
        /// Возвращает идентификатор звука иконки бонуса.
        /// </summary>
        string BonusIconSoundId { get; }

        /// <summary>
        /// Конфигурация для синхронизации зацикленных барабанов.
        /// </summary>
        IFakeReelsConfig[] FakeReelsConfigs { get; }

        /// <summary>
        /// Возвращает название туториала, который должен запускаться при первом входе в слот.
        /// </summary>
        string FirstTimeSlotEnteringTutorialName { get; }

        /// <summary>
        /// Общая информация для запуска тултипа.
        /// </summary>
        string TooltipTutorialInfo { get; }

        /// <summary>
        /// Айдишник, который добавляется в ивент при запуске/закрытии тултипа.
        /// </summary>
        string TooltipTutorialId { get; }

        /// <summary>
        /// Имя топика, в котором отправляется событие изменения состояния кнопки магазина.
        /// </summary>
        string LucyCruiseStoreButtonTopic { get; }

        /// <summary>
        /// Событие, которое разблокирует кнопку магазина.
        /// </summary>
        string UnlockStoreButtonEvent { get; }

        /// <summary>
        /// Событие, которое заблокирует кнопку магазина.
        /// </summary>
        string LockStoreButtonEvent { get; }

        /// <summary>
        /// Событие, которое вызывает открытие попапа тултипа для Lucy Cruise.
        /// </summary>
        string OpenTooltipEvent { get; }

        /// <summary>
        /// Событие, которое вызывает закрытие попапа тултипа для Lucy Cruise.
        /// </summary>
        string CloseTooltipEvent { get; }

        /// <summary>
        /// Id иконки, которая является валютой внутри слота.
        /// </summary>
        CurrencyId CurrencyId { get; }

        /// <summary>
        /// Конфигурация для групп иконок используемых для поиска последовательностей меньше 5ти на билетах.
        /// </summary>
        GroupsIconComparerInfo[] IconComparerInfos { get; }
    }
}
