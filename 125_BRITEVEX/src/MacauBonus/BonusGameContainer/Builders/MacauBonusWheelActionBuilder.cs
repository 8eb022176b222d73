/*
 * Builds the bonus wheel's animation script by adding sound, state, wheel, text and rotation steps
 * to a given IAnimationBuilder; it does not play anything itself. Activate stores the sector count
 * that Spin needs, and Spin throws until that count is non-zero. Stop then halts both wheel layers
 * on the chosen sector. Modify sends every sector through three phases: before, during and after
 * rotation. Each phase is handed to every modificator whose IsApplicable accepts that sector, and
 * all modificators share one MacauSectorActionBuilder. UpdateCounter keeps the spins text current
 * and shows an intro state once per instance.
 */
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.MacauBonus.BonusGameContainer.Models;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Implementation;
using System.Linq;
using System;

namespace BRITEVEX.MacauBonus.BonusGameContainer.Builders
{
    public class MacauBonusWheelActionBuilder
    {
        /// <summary>
        /// Set only by Activate. Spin uses it to build the "wheel_N" element name, and while it is
        /// zero Spin refuses to run.
        /// </summary>
        private int _sectorsCount;
        /// <summary>
        /// Makes UpdateCounter play the "spin_intro" state at most once for the life of this
        /// builder.
        /// </summary>
        private bool _counterShown;
        /// <summary>
        /// In each phase, the modificators run in this array order for a sector that more than one
        /// of them accepts. All of them share the same MacauSectorActionBuilder instance.
        /// </summary>
        private readonly IMacauSectorModificator[] _sectorValueModificator;
        private readonly MacauSectorActionBuilder _sectorActionBuilder;

        public MacauBonusWheelActionBuilder()
        {
            _sectorActionBuilder = new MacauSectorActionBuilder();
            _sectorValueModificator = new IMacauSectorModificator[]
            {
                new MacauRemoveSectorModificator(_sectorActionBuilder),
                new MacauAddSectorModificator(_sectorActionBuilder),
                new MacauMultiplierSectorModificator(_sectorActionBuilder),
                new MacauRegularSectorModificator(_sectorActionBuilder)
            };
        }

        /// <summary>
        /// Stores sectorsCount for the later Spin, then adds the start sound and a parallel group
        /// that waits for the pointer animation and the wheel_spin "play" state.
        /// </summary>
        public void Activate(int sectorsCount, IAnimationBuilder builder)
        {
            _sectorsCount = sectorsCount;

            builder.Sound
                .PlaySound("sounds/start_spin")
                .Group
                .Parallel(() =>
                {
                    builder
                        .State
                        .WaitState("pointer", "anim")
                        .State
                        .WaitState("wheel_spin", "play");
                });
        }

        public void Spin(IAnimationBuilder builder)
        {
            // Zero is the value before Activate has run, and also after Activate(0).
            if (_sectorsCount == 0)
            {
                throw new InvalidOperationException("Wheel should be activated before spin!");
            }

            builder.Sound.PlaySound("sounds/wheel_spin_loop").Group.Parallel(() =>
            {
                // Starts the spin animation layer and the numbered wheel, for example "wheel_8"
                // when 8 sectors were activated. The nested series changes the spin layer to
                // "play" after 2000 ms.
                builder.Wheel.Start("whell_spin_anim")
                    .Wheel.Start(string.Format("wheel_{0}", _sectorsCount))
                    .Group.Series(() =>
                    {
                        builder.General.Delay(2000).State.ChangeState("whell_spin_anim", "play");
                    });
            });
        }

        /// <summary>
        /// Uses its own sectorsCount argument, not the value stored by Activate, so it stops the
        /// wheel element named for the count passed here. Both wheel layers stop on
        /// sector.WheelSectorId. Only after the parallel block do the loop sound stop, the reveal
        /// sound play and wheel_anim switch to "play".
        /// </summary>
        public void Stop(int sectorsCount, MacauBonusSector sector,
            IAnimationBuilder builder)
        {
            builder.Group.Series(() =>
            {
                builder.Group.Parallel(() =>
                {
                    builder.Group.Series(() =>
                    {
                        builder.General.Delay(3000).State.ChangeState("whell_spin_anim",
                            "hide");
                    }).Wheel.Stop("whell_spin_anim", sector.WheelSectorId)
                    .Group.Series(() =>
                    {
                        builder.Wheel.Stop(string.Format("wheel_{0}", sectorsCount), sector.WheelSectorId);
                    });
                }).Sound.StopSound("sounds/wheel_spin_loop")
                    .Sound.PlaySound("sounds/wheel_prize_reveal").State
                    .ChangeState("wheel_anim", "play");
            });
        }

        /// <summary>
        /// Restores the wheel's look without animating it: each opened sector gets its start
        /// values, and the numbered wheel is placed on the selected sector.
        /// </summary>
        public void Initialize(MacauBonusData data, IAnimationBuilder builder)
        {
            data.OpenedSectors.Each(s =>
            {
                _sectorActionBuilder.SetSectorInitialValues(s, builder);
            });

            // When no sector is selected, the wheel position is left as it was and only the sector
            // visuals are set.
            if (data.SelectedSector != null)
            {
                builder.Wheel.Init(string.Format("wheel_{0}", data.SectorsCount),
                    data.SelectedSector.WheelSectorId);
            }
        }

        /// <summary>
        /// The sound group runs in parallel with the visual series. Inside that series, every
        /// sector finishes its "before" phase before any rotation starts, and every rotation
        /// finishes before any "after" phase starts, because the three parallel groups run one
        /// after another.
        /// </summary>
        public void Modify(MacauBonusSector[] sectors, IAnimationBuilder builder)
        {
            builder.Group
                .Parallel(() =>
                {
                    PlaySoundModification(sectors, builder);
                    builder.Group
                        .Series(() =>
                        {
                            builder.State.ChangeState("wheel_anim", "play")
                                .Group
                                .Parallel(() =>
                                {
                                    sectors.Each(s =>
                                    {
                                        BeforeSectorRotation(s, builder);
                                    });
                                })
                                .Group
                                .Parallel(() =>
                                {
                                    sectors.Each(s =>
                                    {
                                        SectorRotation(s, builder);
                                    });
                                })
                                .Group
                                .Parallel(() =>
                                {
                                    sectors.Each(s =>
                                    {
                                        AfterSectorRotation(s, builder);
                                    });
                                });
                        });
                });
        }

        /// <summary>
        /// The "slice added" sound always plays. Any extra sound depends on the first sector whose
        /// modification is neither None nor Spin.
        /// </summary>
        private static void PlaySoundModification(MacauBonusSector[] sectors, IAnimationBuilder builder)
        {
            builder.Sound.PlaySound("sounds/slice_added_to_wheel");
            var sector = sectors.FirstOrDefault(s => s.Modification != MacauBonusCardModification.None && s.Modification != MacauBonusCardModification.Spin);
            // When no sector qualifies, sector is null, the switch value is null and no case
            // matches, so only the base sound plays. Modifications not listed here add no extra
            // sound.
            switch (sector?.Modification)
            {
                case MacauBonusCardModification.WorstSliceMultiplied:
                case MacauBonusCardModification.BestSliceMultiplied:
                    builder.Sound.PlaySound("sounds/worst_and_best_slice_lights");
                    break;
                case MacauBonusCardModification.DoubleAllCredits:
                    builder.Group.Series(()=>
                    {
                        builder.Sound.PlaySound("sounds/double_all_cards_lights")
                            .General.Delay(1000)
                            .Sound.PlaySound("sounds/update_all_multipliers");
                    });
                    break;
                case MacauBonusCardModification.DuplicateBest:
                case MacauBonusCardModification.NewSlice:
                case MacauBonusCardModification.PlusTwoSpins:
                    builder.Sound.PlaySound("sounds/duplicate_best_slice");
                    break;
                case MacauBonusCardModification.RemoveBad:
                    builder.Sound.PlaySound("sounds/remove_bad_slice");
                    break;
            }
        }

        /// <summary>
        /// Each of these three helpers runs one phase for a single sector, using every accepting
        /// modificator in array order.
        /// </summary>
        private void BeforeSectorRotation(MacauBonusSector sector, IAnimationBuilder builder)
        {
            _sectorValueModificator.Where(b => b.IsApplicable(sector)).Each(b =>
            {
                b.BeforeRotation(sector, builder);
            });
        }

        private void SectorRotation(MacauBonusSector sector, IAnimationBuilder builder)
        {
            _sectorValueModificator.Where(b => b.IsApplicable(sector)).Each(b =>
            {
                b.Rotation(sector, builder);
            });
        }

        private void AfterSectorRotation(MacauBonusSector sector, IAnimationBuilder builder)
        {
            _sectorValueModificator.Where(b => b.IsApplicable(sector)).Each(b =>
            {
                b.AfterRotation(sector, builder);
            });
        }

        /// <summary>
        /// The text is always updated. With the default threshold of 0, any count above 0 plays the
        /// "two more spins" sound, and the intro state appears only on the first such call. A count
        /// at or below the threshold resets the button to "default" without playing a sound.
        /// </summary>
        public void UpdateCounter(int spinsLeft, IAnimationBuilder builder,
            int threshold = 0)
        {
            builder.Text.ChangeText("wheel_btn", spinsLeft.ToString());
            if (spinsLeft > threshold)
            {
                builder.Sound.PlaySound("sounds/two_more_spins_won");
                if (!_counterShown)
                {
                    builder.State.WaitState("wheel_btn", "spin_intro");
                    _counterShown = true;
                }
            }
            else
            {
                builder.State.ChangeState("wheel_btn", "default");
            }
        }
    }
}
