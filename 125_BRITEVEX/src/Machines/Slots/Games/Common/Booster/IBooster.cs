using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.Booster
{
    /// <summary>
    /// Booster lifecycle: Initialize once, ProcessRestore on game start, then SetResponse and
    /// Update on each spin.
    /// </summary>
    public interface IBooster
    {
        void Initialize(
            ContainerNode rootScene, // для попапов и т.д.
            IBoosterPopupPresenter popupPresenter,
            StartGameResponseEx startGameResponse, // для бустера описывающего функционал в старте игры
            MachinesEventAggregator machinesEventAggregator,
            MachinesSceneFactory machinesSceneFactory,
            BetManager betManager,
            MultiEngineReelEngineComponent engine,
            CancellationToken cancellationToken
            );

        void SetResponse(SpinResponseEx response);
        /// <summary>
        /// force updates even without a change; afterFs marks the first update after free spins.
        /// </summary>
        void Update(bool force = false, bool afterFs = false);

        bool IsActive();

        /// <summary>
        /// Вызывается при старте игры. Сброс всего и установка на основе response
        /// </summary>
        bool ProcessRestore();

        /// <summary>
        /// Вызывается когда получено вознаграждение. Возвращает true если вознаграждение должно быть запущено
        /// </summary>
        Task<bool> ProcessReward(object reward);

        /// <summary>
        /// Остановка бустера в изначальное состояние
        /// </summary>
        void Pause();
        /// <summary>
        /// afterFs marks a resume that follows free spins.
        /// </summary>
        void Resume(bool afterFs = false);
        Task EndBooster();
    }
}
