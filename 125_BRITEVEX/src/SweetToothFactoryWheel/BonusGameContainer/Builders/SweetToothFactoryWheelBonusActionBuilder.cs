/*
 * Builds the animations for the wheel bonus game from its start and click models. Start and
 * restore both run ShowGamePreview, which force-stops background sound and writes mission texts
 * onto the start, loop, special, ending and gray nodes of each sector. It then plays the root show
 * states with "btn" untouchable, waits for the wheel to idle, and fades the background sound. A
 * random voice-over follows, then the background sound plays again and "btn" becomes touchable.
 * The click animation starts the wheel spin and its loop sound. The click response then stops the
 * wheel on the winning sector, waits for a button click or a timeout, and dispatches a progress
 * update event.
 */
using System;
using System.Linq;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.SweetToothFactoryWheel.BonusGameContainer.Model;

namespace BRITEVEX.SweetToothFactoryWheel.BonusGameContainer.Builders
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class SweetToothFactoryWheelBonusActionBuilder : IMinigameActionBuilder<SweetToothFactoryWheelBonusStartModel, SweetToothWheelBonusClickModel>
    {
        /// <summary>
        /// Start and restore build the same preview, so a restored game looks the same as a fresh
        /// one.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction BuildStartAnimation(SweetToothFactoryWheelBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        public Monosyne.Actions.Interval.AbstractIntervalAction BuildRestoreAnimation(SweetToothFactoryWheelBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        /// <summary>
        /// The parallel group waits for the wheel's "start" state while switching the wheel sound
        /// to its spin loop, and the series then waits for "loop_0" before fading out the
        /// background sound.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            animationBuilder.General.Delay(1000)
                .Group.Parallel()
                .State.WaitState("wheel", "start")
                .State.ChangeState("sound_wheel", "spinLoop", false)
                .Group.End()
                .State.WaitState("wheel", "loop_0")
                .State.ChangeState("sound_bg", "fade_out", false);
            return animationBuilder.Build();
        }

        public Monosyne.Actions.Interval.AbstractIntervalAction BuildClickResponseAnimation(SweetToothWheelBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder clickResponseBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // The parallel builder runs the wheel's end state and the after series together, so
            // the delay before spinStop counts from when the wheel starts stopping.
            IAnimationBuilder animationBuilders = AnimationBuilder.CreateParallel(actionFactoryContainer);
            IAnimationBuilder afterAnimationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // The end state is named from the winning sector id, for example sector 3 gives
            // "end_3", so the wheel needs one such state per sector id.
            animationBuilders.State.ChangeState("wheel", "end_" + dto.BonusSectorInfo.SectorId, false);

            afterAnimationBuilder.General.Delay(3200);
            afterAnimationBuilder.State.ChangeState("sound_wheel", "spinStop", false);
            // The series waits for a click on "btn_startMissionActiv" or for the 8500 timeout,
            // whichever comes first.
            afterAnimationBuilder.Button.WaitForClickWithTimeout("btn_startMissionActiv", 8500);

            animationBuilders.General.Custom(afterAnimationBuilder.Build());

            clickResponseBuilder.General.Custom(animationBuilders.Build());
            // The progress event goes out only after both parallel branches finish, that is after
            // the click or the timeout.
            clickResponseBuilder.Event.DispatchEvent("SweetToothFactoryUpdateProgressComponentInSlotEvent");
            return clickResponseBuilder.Build();
        }

        /// <summary>
        /// Next(5) returns 0 to 4, so "sound_wheelVO" needs states "VO_0" to "VO_4"; the delay of
        /// 300 runs before the chosen state is awaited.
        /// </summary>
        private void AddRandomVoiceOver(IAnimationBuilder animationBuilder)
        {
            Random r = new Random();
            int i = r.Next(5);
            var stateName = $"VO_{i}";

            animationBuilder.General.Delay(300).State.WaitState("sound_wheelVO", stateName);
        }

        private AbstractIntervalAction ShowGamePreview(SweetToothFactoryWheelBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // Background sound is force-stopped before any text or state changes in the preview.
            animationBuilder.Event.DispatchEvent(BackgroundSoundConstants.ForceStopSound, String.Empty);

            // Node ids come from the sector id, for example sector 2 fills "start_mission_2" and
            // "loop_mission_2".
            foreach (SweetToothWheelBonusSectorInfo sector in dto.Sectors)
            {
                var sectorNumberIndex = sector.SectorId;
                //start
                string startMissionsObjIdmission = $"start_mission_{sectorNumberIndex}";
                //loop
                string loopMissionObjId = $"loop_mission_{sectorNumberIndex}";

                // IdleStartSectors is indexed with the same key without a check, so it must hold
                // every key that SpecialStartSectors holds.
                if (SweetToothFactoryWheelConstants.SpecialStartSectors.ContainsKey(sector.SectorId))
                {
                    ChangeTextOnNode(animationBuilder, SweetToothFactoryWheelConstants.SpecialStartSectors[sectorNumberIndex], sector, sectorNumberIndex);
                    ChangeTextOnNode(animationBuilder, SweetToothFactoryWheelConstants.IdleStartSectors[sectorNumberIndex], sector, sectorNumberIndex);
                }

                ChangeTextOnNode(animationBuilder, startMissionsObjIdmission, sector, sectorNumberIndex);
                ChangeTextOnNode(animationBuilder, loopMissionObjId, sector, sectorNumberIndex);


                ChangeTextOnEndings(sector, animationBuilder);
            }

            //Gray Texts
            ChangeGrayTexts(dto, animationBuilder);

            // "btn" stays untouchable from the root show states until after the voice-over and
            // background sound restart.
            animationBuilder
                .State.WaitState("root", "showWheel")
                .State.WaitState("root", "anim")
                .Button.SetTouchable("btn", false)
                .State.WaitState("wheel", "idle")
                .State.ChangeState("sound_bg", "fade_out", false);
            AddRandomVoiceOver(animationBuilder);
            animationBuilder.State.ChangeState("sound_bg", "play", false)
                .Button.SetTouchable("btn", true);

            return animationBuilder.Build();
        }

        /// <summary>
        /// GrayTextMapping maps text object ids to sector ids; a mapping whose sector is absent
        /// from the start model is skipped.
        /// </summary>
        private void ChangeGrayTexts(SweetToothFactoryWheelBonusStartModel dto, IAnimationBuilder animationBuilder)
        {
            foreach (var pair in SweetToothFactoryWheelConstants.GrayTextMapping)
            {
                var textObjId = pair.Key;
                var sectorId = pair.Value;
                // If several sectors share an id, the first one supplies the text.
                var sector = dto.Sectors.FirstOrDefault(s => s.SectorId == sectorId);
                if (sector != null)
                    ChangeTextOnNode(animationBuilder, textObjId, sector, sector.SectorId);
            }
        }

        private void ChangeTextOnEndings(SweetToothWheelBonusSectorInfo sector, IAnimationBuilder animationBuilder)
        {
            // Each sector has seven ending nodes; sector 4, for example, fills "end0_mission_4"
            // through "end6_mission_4".
            for (int i = 0; i < 7; i++)
            {
                string endingsMissionObjId = $"end{i}_mission_" + sector.SectorId;
                ChangeTextOnNode(animationBuilder, endingsMissionObjId, sector, sector.SectorId);
            }
        }

        /// <summary>
        /// The resource key is "mission" plus sectorIndex + 1, with an "s" form for plurals; every
        /// caller passes the sector's own id. Sector 6 passes goal and spin limits and uses the
        /// singular key only when SpinLimit is 1 and GoalLimit is at least 1, so spin 1, goal 3
        /// gives "mission7" with "3","1". Other sectors pass only the goal and use the singular key
        /// only when GoalLimit is 1, so sector 2 with goal 5 gives "mission3s" with "5".
        /// </summary>
        private void ChangeTextOnNode(IAnimationBuilder animationBuilder, string objectId, SweetToothWheelBonusSectorInfo sector, int sectorIndex)
        {
            if (sector.SectorId == 6)
            {
                if (sector.SpinLimit > 1 && sector.GoalLimit == 1)
                {
                    animationBuilder.Text.ChangeTextFromResource($"mission{sectorIndex + 1}s", objectId, sector.GoalLimit.ToString(), sector.SpinLimit.ToString());
                }
                else if (sector.SpinLimit == 1 && sector.GoalLimit == 1)
                {
                    animationBuilder.Text.ChangeTextFromResource($"mission{sectorIndex + 1}", objectId, sector.GoalLimit.ToString(), sector.SpinLimit.ToString());
                }
                else if (sector.SpinLimit == 1 && sector.GoalLimit > 1)
                {
                    animationBuilder.Text.ChangeTextFromResource($"mission{sectorIndex + 1}", objectId, sector.GoalLimit.ToString(), sector.SpinLimit.ToString());
                }
                else
                {
                    animationBuilder.Text.ChangeTextFromResource($"mission{sectorIndex + 1}s", objectId, sector.GoalLimit.ToString(), sector.SpinLimit.ToString());
                }
            }
            else
            {
                var missionIndex = sector.GoalLimit == 1 ? $"mission{sectorIndex + 1}" : $"mission{sectorIndex + 1}s";
                animationBuilder.Text.ChangeTextFromResource(missionIndex, objectId, sector.GoalLimit.ToString());
            }
        }
    }
}
