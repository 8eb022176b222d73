/*
 * Builds the animation sequences for the wheel mini-game from the models that
 * EvroTecWheelDataBuilder produces. Start and restore share one preview: it writes each sector's
 * point value into its text object, then waits for the main object's "transition" state. A click
 * starts one parallel burst that hides the spin button, starts the spin sound and shine states,
 * and sets the wheel turning. The click response is a single series: stop the wheel on the won
 * sector, switch sounds, hide the other sectors, run the overridable win hook, play the day voice
 * clip, pause, hide main, and finally dispatch the finished event with the reward data.
 */
using System.Threading.Tasks;
using Monosyne.Actions.Interval;
using OneClickMiniGame.MiniGameContainers.EvroTecWheelMiniGame.Model;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.EvroTecWheelMiniGame.Builders {
    public class EvroTecWheelActionBuilder : IMinigameActionBuilder<EvroTecWheelStartModel,EvroTecWheelClickModel> {
        /// <summary>
        /// A fresh start needs only the preview, so it delegates directly.
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(EvroTecWheelStartModel dto, IActionFactoryContainer actionFactoryContainer) {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        /// <summary>
        /// Restore rebuilds exactly the same visuals as a fresh start.
        /// </summary>
        public AbstractIntervalAction BuildRestoreAnimation(EvroTecWheelStartModel dto, IActionFactoryContainer actionFactoryContainer) {
            return ShowGamePreview(dto, actionFactoryContainer);
        }
        
        /// <summary>
        /// Nothing in userChoice is read, so every click gives the same burst. Because the steps
        /// sit in one parallel group, they begin together rather than one after another.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer) {
            return AnimationBuilder.CreateParallel(actionFactoryContainer)
                                   .State.ChangeState(EvroTecWheelMiniGameConstants.SpinButtonId, "hide", false)
                                   .State.ChangeState(EvroTecWheelMiniGameConstants.SoundWheelSpin, "play", false)
                                   .State.ChangeState(EvroTecWheelMiniGameConstants.ShineId, "anim", false)
                                   .State.ChangeState(EvroTecWheelMiniGameConstants.ShineWheelId, "shine", false)
                                   .Wheel.Start(EvroTecWheelMiniGameConstants.WheelItemId)
                                   .Build();
        }

        public AbstractIntervalAction BuildClickResponseAnimation(EvroTecWheelClickModel dto, IActionFactoryContainer actionFactoryContainer) {
            // Pause between the day voice clip and hiding the main object.
            const int dayEndGameShowDelay = 3000;

            IAnimationBuilder seriesGroup = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // SectorInfo.Id is the server's wedge index. Inside the series, the stop comes first,
            // followed by a WaitAll group that resets the spin sound and waits for the stop sound
            // to reach "play".
            seriesGroup.Wheel.Stop(EvroTecWheelMiniGameConstants.WheelItemId, dto.SectorInfo.Id).Group.Parallel(ParallelType.WaitAll)
                       .State.ChangeState(EvroTecWheelMiniGameConstants.SoundWheelSpin, "default", false)
                       .State.WaitState(EvroTecWheelMiniGameConstants.SoundWheelStop, "play")
                       .Group.End();

            // Hiding the losing sectors happens before the hook, so any win state an override adds
            // runs on a wheel that shows only the winner.
            AddDisableNonWinSectors(seriesGroup, dto);
            AddWinStateToWinSector(seriesGroup, dto);

            // The voice clip name comes from SectorId, which is the day id, not the wedge index;
            // for example, SectorId 2 gives "vo_2". When no day reward was found, SectorId is -1
            // and the name becomes "vo_-1".
            seriesGroup.State.WaitState(EvroTecWheelMiniGameConstants.WinSectorId, "win")
                       .Sound.PlaySound(string.Format(EvroTecWheelMiniGameConstants.DayVoTemplate, dto.SectorInfo.SectorId), false)
                       .General.Delay(dayEndGameShowDelay)
                       .State.WaitState(EvroTecWheelMiniGameConstants.MainId, "hide");

            // This is the last step of the series, so the reward data goes out only after main has
            // reached "hide".
            seriesGroup.Event.DispatchEvent(EvroTecWheelMiniGameConstants.EvroTecWheelMiniGameFinished, dto.MiniGameRewardData);

            return seriesGroup.Build();
        }

        /// <summary>
        /// Opens a WaitAll group so all hides run together, then walks indexes 0 to
        /// WheelSectorCount-1 (0..6). For example, Id 3 hides sector_0 to sector_2 and sector_4 to
        /// sector_6. An Id outside 0..6 hides all seven sectors.
        /// </summary>
        private static void AddDisableNonWinSectors(IAnimationBuilder animationBuilder, EvroTecWheelClickModel dto) {
            animationBuilder.Group.Parallel(ParallelType.WaitAll);
            for (int sectorIndex = 0; sectorIndex < EvroTecWheelMiniGameConstants.WheelSectorCount; ++sectorIndex) {
                if (sectorIndex != dto.SectorInfo.Id) {
                    animationBuilder.State.ChangeState(string.Format(EvroTecWheelMiniGameConstants.SectorTemplate, sectorIndex), "hide", false);
                }
            }

            animationBuilder.Group.End();
        }

        /// <summary>
        /// Text ids use SectorId (the day) rather than the wedge Id. For example, a sector with
        /// SectorId 4 and Value 50 sets "funPoint_4" to "50". All text changes run before the
        /// transition wait.
        /// </summary>
        private static AbstractIntervalAction ShowGamePreview(EvroTecWheelStartModel dto, IActionFactoryContainer actionFactoryContainer) {
            IAnimationBuilder actionSeries = AnimationBuilder.CreateSeries(actionFactoryContainer);
            foreach(WheelSectorInfo sector in dto.Sectors) {
                string sectorTxtId = string.Format(EvroTecWheelMiniGameConstants.TxtSectorTemplate, sector.SectorId);
                actionSeries.Text.ChangeText(sectorTxtId, sector.Value.ToString());
            }

            actionSeries.State.WaitState(EvroTecWheelMiniGameConstants.MainId, "transition");

            return actionSeries.Build();
        }

        /// <summary>
        /// Overridable hook that adds nothing here. It is called after the losing sectors are
        /// hidden and before the wait on the win sector.
        /// </summary>
        protected virtual void AddWinStateToWinSector(IAnimationBuilder animationBuilder, EvroTecWheelClickModel dto) {

        }
    }
}
