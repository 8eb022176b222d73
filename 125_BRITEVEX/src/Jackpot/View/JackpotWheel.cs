/*
 * Drives the jackpot minigame wheel and the pooled sector overlays drawn on it. SetSectors picks a
 * 15, 20 or 30 sector layout from the option count, writes multiplier prizes into the wheel's text
 * nodes and takes sector objects from the pool for key and jackpot options. Run spins the wheel,
 * and each animation update moves the ticker lug and the selection marker. StopAt then lands on a
 * chosen option. The fluent With methods must supply the pool, sounds and completion callback
 * before sectors are set or the wheel is spun, and Reset or Dispose returns all taken sectors to
 * the pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Src.Utils;
using Monosyne.Utils;
using SF.Common.UI;
using BRITEVEX.CommonViews.Rotation;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.Extensions;
using JackpotOption = BRITEVEX.Jackpot.API.Dto.JackpotMinigameOption;
using Guard = Monosyne.Src.Utils.Guard;

namespace BRITEVEX.Jackpot.View
{
    [SceneResource("Jackpot/Minigame/sceneWheel.object")]
    public partial class JackpotWheel : UIControlV3
    {
        /// <summary>
        /// Each value except None equals the number of sectors, and JackpotWheelSector.InSector
        /// divides 360 by it.
        /// </summary>
        public enum Mode
        {
            None    = -1,
            Fifteen = 15,
            Twenty  = 20,
            Thirty  = 30
        }

        /// <summary>
        /// The ticker lug's angle is kept between this value and 0 degrees.
        /// </summary>
        private const float MaxLugDeflection = -50f;
        /// <summary>
        /// Degrees per wheel update by which the lug swings back toward 0 when it is not being
        /// pushed.
        /// </summary>
        private const float LugResistence = 6f;

        /// <summary>
        /// Holds only the GoToStep and WinJackpot sectors taken from the pool, keyed by option_id;
        /// multiplier options have no entry.
        /// </summary>
        private readonly Dictionary<long, JackpotWheelSector> _sectorObjects =
            new Dictionary<long, JackpotWheelSector>(10);

        /// <summary>
        /// Holds every option passed to SetSectors, keyed by option_id, so StopAt can turn an id
        /// into a target angle.
        /// </summary>
        private readonly Dictionary<long, JackpotOption> _optionRegistry =
            new Dictionary<long, JackpotOption>(30);

        private ObjectPool<JackpotWheelSector> _pool;

        private readonly BonusRotationAnimation _bonusRotationAnimation;
        private          Mode                   _mode;
        private          float                  _sectorAngle;
        private          float                  _halfSectorAngle;
        private          Action                 _completeAction;
        private          JackpotWheelSounds     _sounds;
        private          bool _callEndSound;

        public JackpotWheel(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // Runs after InitializeComponents has found _wheelModes and the delimiter sprites,
            // which the rotation animation needs.
            _bonusRotationAnimation = new BonusRotationAnimation(Game, _wheelModes, _wheelModesDelimiterSector);
            _bonusRotationAnimation.WheelUpdate += OnWheelUpdate;
        }

        /// <summary>
        /// Called on every rotation update, with the wheel angle, its current speed and the time
        /// left before it stops.
        /// </summary>
        private void OnWheelUpdate(float angle, float velocity, float timeUntilStop)
        {
            // The angle inside the current sector; with 30 sectors the sector is 12 degrees, so 50
            // degrees gives 2.
            var currentAngle = angle % _sectorAngle;
            var diff = _halfSectorAngle - currentAngle;

            var lug = _ticker.Children[0];

            //it's a little fuzzed by the design of the flash, but we can close a bit the middle of a sector
            if (diff <= 3.5f || (_sectorAngle - diff) <= 5f)
                lug.TransformModel.Angle = MathHelper.Clamp(lug.TransformModel.Angle - velocity * 10f, MaxLugDeflection, 0);
            else
                lug.TransformModel.Angle = MathHelper.Clamp(lug.TransformModel.Angle + LugResistence, MaxLugDeflection, 0);

            // The selection marker turns with the wheel only within one sector, so it jumps back
            // to the sector's start as the next sector begins.
            _select.TransformModel.Angle = currentAngle;

            // The end sound plays once per spin, when the time left first falls within its length;
            // Run clears the flag.
            if (timeUntilStop > 0 && timeUntilStop <= _sounds.EndSoundDuration && !_callEndSound)
            {
                _callEndSound = true;
                _sounds.EndSound();
            }
        }

        /// <summary>
        /// Must be called before SetSectors takes any GoToStep or WinJackpot sectors, and before
        /// Reset or Dispose returns them.
        /// </summary>
        public JackpotWheel WithSectorPool(ObjectPool<JackpotWheelSector> pool)
        {
            _pool = pool;
            return this;
        }

        /// <summary>
        /// Needed before Run, OnWheelUpdate and StopAt, which all call into the sounds.
        /// </summary>
        internal JackpotWheel WithSounds(JackpotWheelSounds sounds)
        {
            _sounds = sounds;
            return this;
        }

        public JackpotWheel WithCompleteAction(Action complete)
        {
            _completeAction = complete;
            return this;
        }

        /// <summary>
        /// Clears the selection, then plays the compensation animation for the current layout.
        /// Fifteen maps to animation 3, Twenty to 2 and Thirty to 1; with no valid layout it
        /// returns an already completed task.
        /// </summary>
        public Task PlayCompensationAnimation()
        {
            Select_Empty();

            switch (_mode)
            {
                case Mode.Fifteen:
                    return _compensationWinAnimation.PostStateMachineEventAsync("compensationFirstWheel3");

                case Mode.Twenty:
                    return _compensationWinAnimation.PostStateMachineEventAsync("compensationFirstWheel2");

                case Mode.Thirty:
                    return _compensationWinAnimation.PostStateMachineEventAsync("compensationFirstWheel1");

                default:
                    return TaskUtils.CompletedTask;
            }
        }

        public void Complete()
        {
            if (_completeAction != null)
                _completeAction();
        }

        /// <summary>
        /// Only key sectors change their look; SetFinished does nothing on win sectors.
        /// </summary>
        public void SectorsFinished()
        {
            foreach (var sector in _sectorObjects.Values)
                sector.SetFinished();
        }

        /// <summary>
        /// Attaches the pooled sectors under the wheel's sector container; with reload set, key
        /// sectors turn their key light back on.
        /// </summary>
        public void ShowSectors(bool reload)
        {
            foreach (var sector in _sectorObjects.Values)
            {
                _sectorModes.AddChild(sector);
                if (reload)
                    sector.ReloadKey();
            }
        }

        public void Run()
        {
            Select_Static();

            _callEndSound = false;
            // The end-sound flag is cleared before the spin starts, so the first update of the new
            // spin can trigger it again.
            _bonusRotationAnimation.Run(WheelSpinDirection.Counterclockwise);
            _sounds.StartSound();

            // Each sector hides its key light while the wheel spins.
            foreach (var sector in _sectorObjects)
                sector.Value.Run();

            BorderLights_ShowSpinFlashing();
        }

        /// <summary>
        /// The sector id is looked up as an option_id. The wheel stops at (option_number - 1) times
        /// the sector angle: option 4 on a 20 sector wheel gives 3 × 18 = 54 degrees. An unknown id
        /// returns null and leaves the spin, sounds and lights as they are.
        /// </summary>
        public async Task<JackpotOption> StopAt(long sectorId)
        {
            JackpotOption option;

            if (_optionRegistry.TryGetValue(sectorId, out option))
            {
                await _bonusRotationAnimation.Stop((option.option_number - 1) * _sectorAngle);

                // After the stop the marker is reset to the sector's start, which is the angle the
                // wheel landed on.
                _select.TransformModel.Angle = 0;

                _sounds.StopSound();

                BorderLights_ShowSimpleFlashing();

                return option;
            }

            return null;
        }

        /// <summary>
        /// Only a GoToStep option has a key sector to empty; any other type only clears the
        /// selection.
        /// </summary>
        public void CleanSector(JackpotOption option)
        {
            Select_Empty();

            if (option.SectorType() == JackpotSectorType.GoToStep)
            {
                JackpotWheelSector wheelSector;

                if (_sectorObjects.TryGetValue(option.option_id, out wheelSector))
                    wheelSector.EmptyKey();
            }
        }

        /// <summary>
        /// Returns false if the count is not 15, 20 or 30, or at the first option SetupSector
        /// rejects. Options before the rejected one stay registered and set up. An option_id that
        /// repeats for a pooled sector type makes Dictionary.Add throw.
        /// </summary>
        public bool SetSectors(JackpotOption[] options, JackpotPool[] pools, JackpotPoolType[] notEligiblePools)
        {
            _mode = SwitchMode(options.Length);

            if (_mode != Mode.None)
            {
                foreach (var option in options)
                {
                    _optionRegistry[option.option_id] = option;

                    if (!SetupSector(option, pools, notEligiblePools))
                        return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the sectors to the pool and clears the options. The layout and sector angles
        /// stay as they are until the next SetSectors.
        /// </summary>
        public void Reset()
        {
            ReturnSectorsInPool();

            _bonusRotationAnimation.Reset();
            Select_Empty();

            _optionRegistry.Clear();
            _ticker.Children[0].TransformModel.Angle = 0;

            BorderLights_Empty();
        }

        #region Internal

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _bonusRotationAnimation.Dispose();
                // Sectors go back to the pool only on explicit disposal, not from a finalizer.
                ReturnSectorsInPool();
            }
            base.Dispose(disposing);
        }

        private void ReturnSectorsInPool()
        {
            foreach (var sector in _sectorObjects.Values)
            {
                // Sectors are removed only from the scene graph so the pool can reuse them, and
                // Reset restarts their key light state machine first.
                if (sector.Parent != null)
                    sector.Parent.RemoveChild(sector, ComponentRemoveMode.OnlyFromSceneGraph);

                sector.Reset();
                _pool.Return(sector);
            }

            _sectorObjects.Clear();
        }

        private bool SetupSector(JackpotOption option, JackpotPool[] pools, JackpotPoolType[] notEligiblePools)
        {
            // Scene text and nodes are changed here, so this must run on the UI thread.
            Guard.EnsureThread(Guard.ThreadType.UiThread);

            var sectorNr = option.option_number - 1; //revert to index based 0

            switch (option.SectorType())
            {
                case JackpotSectorType.WinMultiplier:
                    if (!option.prize.HasValue) return false;

                    // Every text node with this sector's id gets the prize, floored to a whole
                    // number before formatting; 1234.9 becomes 1234.
                    foreach (var text in _wheelModes.FindAllById<BitmapTextNode>("SectorTxt_" + sectorNr))
                        text.TextLineRenderer.Text = ((long)Math.Floor(option.prize.Value)).ToCommaSeparatedString();
                    break;

                case JackpotSectorType.GoToStep:
                    var sector = _pool.TakeOne().WithMode(_mode).AsKey().InSector(sectorNr);
                    _sectorObjects.Add(option.option_id, sector);
                    break;

                case JackpotSectorType.WinJackpot:
                    // A value is only checked against the length of pools; an index past the end
                    // rejects the option.
                    var poolIndex = (int)option.value - 1; //can be 0,1,2 or 3(Super)

                    if (poolIndex < pools.Length)
                    {
                        var wheel = _pool.TakeOne().WithMode(_mode)
                                         .AsWin(pools[poolIndex], notEligiblePools).InSector(sectorNr);

                        _sectorObjects.Add(option.option_id, wheel);
                    }
                    else
                    {
                        return false;
                    }
                    break;

                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Picks the wheel and marker layout for the sector count. None returns early and leaves
        /// the sector angles from the previous layout.
        /// </summary>
        private Mode SwitchMode(int sectors)
        {
            Mode mode;

            switch (sectors)
            {
                case 20:
                    WheelModes_ShowSecondMode();
                    Size_select_ShowSecondMode();
                    mode = Mode.Twenty;
                    break;
                case 15:
                    WheelModes_ShowThirdMode();
                    Size_select_ShowThirdMode();
                    mode = Mode.Fifteen;
                    break;
                case 30:
                    WheelModes_ShowFirstMode();
                    Size_select_ShowFirstMode();
                    mode = Mode.Thirty;
                    break;
                default:
                    return Mode.None;
            }

            // Example: 20 sectors give 18 degrees per sector and 9 for the half.
            _sectorAngle = (float)360 / sectors;
            _halfSectorAngle = _sectorAngle / 2;
            return mode;
        }
        #endregion
    }

    [SceneResource("Jackpot/Minigame/sceneSector.object")]
    public partial class JackpotWheelSector : UIControlV3
    {
        /// <summary>
        /// Set by WithMode before AsKey, AsWin or InSector, since all three read it.
        /// </summary>
        private JackpotWheel.Mode _mode;
        /// <summary>
        /// Set true by AsKey and false by AsWin; Reset does not clear it, so a reused sector keeps
        /// its last role until one of these is called.
        /// </summary>
        private bool              _isKey;

        public JackpotWheelSector(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public JackpotWheelSector WithMode(JackpotWheel.Mode mode)
        {
            _mode = mode;
            return this;
        }

        /// <summary>
        /// Only the Twenty and Thirty layouts have a key look (blue and pink); a Fifteen layout
        /// marks the sector as a key but shows nothing new.
        /// </summary>
        public JackpotWheelSector AsKey()
        {
            _isKey = true;

            switch (_mode)
            {
                case JackpotWheel.Mode.Twenty:
                    SectorModes_BlueKey();
                    break;

                case JackpotWheel.Mode.Thirty:
                    SectorModes_PinkKey();
                    break;
            }

            return this;
        }

        public void SetFinished()
        {
            if (_isKey)
            {
                switch (_mode)
                {
                    case JackpotWheel.Mode.Twenty:
                        SectorModes_BlueKeyFinished();
                        break;

                    case JackpotWheel.Mode.Thirty:
                        SectorModes_PinkKeyFinished();
                        break;
                }
            }
        }

        public JackpotWheelSector InSector(int sector)
        {
            var mode = (int)_mode;
            // Uses the same step as JackpotWheel.StopAt, so the sector sits where the wheel stops
            // for that option: sector 3 on 20 sectors is 54 degrees.
            var angle = sector * (360.0f / mode);
            TransformModel.Angle = angle;
            return this;
        }

        /// <summary>
        /// Fifteen layouts show Major, Grand or Super pools, and Twenty layouts only Minor; any
        /// other pair leaves the sector's look unchanged.
        /// </summary>
        public JackpotWheelSector AsWin(JackpotPool pool, JackpotPoolType[] notEligiblePools)
        {
            _isKey = false;

            switch (_mode)
            {
                case JackpotWheel.Mode.Fifteen:
                    if (pool.Type == JackpotPoolType.Major)
                    {
                        SectorModes_MajorTxt();
                        _majorTxt.TextLineRenderer.Text = pool.Name;
                    }
                    else if (pool.Type == JackpotPoolType.Grand)
                    {
                        SectorModes_GrandTxt();
                        _grandTxt.TextLineRenderer.Text = pool.Name;
                    }
                    else if (pool.Type == JackpotPoolType.Super)
                    {
                        // A Super pool listed as not eligible gets the locked look, still labelled
                        // with the pool name.
                        if (notEligiblePools.Contains(JackpotPoolType.Super))
                            SetLockedSuperWedge(pool.Name);
                        else
                            SetuUnlockedSuperWedge(pool.Name);
                    }
                    break;

                case JackpotWheel.Mode.Twenty:
                    if (pool.Type == JackpotPoolType.Minor)
                    {
                        SectorModes_MinorTxt();
                        _minorTxt.TextLineRenderer.Text = pool.Name;
                    }
                    break;
            }

            return this;
        }

        private void SetLockedSuperWedge(string poolName)
        {
            SectorModes_SuperTxtLock();
            _superTxtLock.TextLineRenderer.Text = poolName;
        }

        private void SetuUnlockedSuperWedge(string poolName)
        {
            SectorModes_SuperTxt();
            _superTxt.TextLineRenderer.Text = poolName;
        }

        public void Run()
        {
            KeyLight_HideElement();
        }

        /// <summary>
        /// Only the Twenty and Thirty layouts have an empty key look.
        /// </summary>
        public void EmptyKey()
        {
            switch (_mode)
            {
                case JackpotWheel.Mode.Twenty:
                    SectorModes_BlueKeyEmpty();
                    break;

                case JackpotWheel.Mode.Thirty:
                    SectorModes_PinkKeyEmpty();
                    break;
            }
        }

        public void Reset()
        {
            _keyLight.StateMachine.Restart();
        }

        /// <summary>
        /// Turns the key light on again directly through its Active and Visible flags, after Run
        /// hid it with a state machine event.
        /// </summary>
        public void ReloadKey()
        {
            if (_isKey)
            {
                _keyLight.Active = true;
                _keyLight.Visible = true;
            }
        }
    }
}
