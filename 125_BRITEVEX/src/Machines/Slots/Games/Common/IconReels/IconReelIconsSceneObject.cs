/*
 * Draws a reel's icons and lets single reel cells spin on their own and then stop on chosen icons.
 * InitializeIconsReel builds four icon buffers (initial, rotating, top-stop and stop), a rotation
 * provider that reads them, and a static and a rotating renderer, and it selects the static
 * renderer. The first cell to start makes the object switch to the rotating renderer, and when the
 * provider reports no active cells it switches back. While any cell is active, Draw rebuilds cell
 * rectangles and advances the provider each frame, then hands the drawable icons to the current
 * renderer. InitializeIconsReel must run before any start, stop, speed or state call, because
 * these use the provider and engine it sets.
 */
using System;
using Monosyne.Models;
using System.Collections.Generic;
using System.Linq;

using Core.Utils;

using Monosyne.Graphics;
using Monosyne.Scene.V3;
using Monosyne.Ext;

using ReelsEngine;
using ReelsEngine.Components;

using BRITEVEX.Machines.UI;
using BRITEVEX.Machines.Slots.Games.Common.IconReels.IconSource;
using BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers;
using BRITEVEX.Machines.Slots.Games.Common.IconReels.RotatingIcons;




namespace BRITEVEX.Machines.Slots.Games.Common.IconReels
{
    /// <summary>
    /// Acts as the control surface for spinning cells and as the provider's observer, and relays
    /// what the provider reports through its two events.
    /// </summary>
    public class IconReelIconsSceneObject : IconsSceneObject, IIconReelControl, IRotationProviderObserver, IIconReelFeedback
    {
        #region Events

        /// <summary>
        /// Raised once for each per-cell state change that the rotation provider reports.
        /// </summary>
        public event IconReelStateChangedDelegate OnReelStateChanged;
        /// <summary>
        /// Raised with Animating when a start takes the reel from no active cells to some, and with
        /// Idle when a provider update ends with none active.
        /// </summary>
        public event IconReelSlotStateChangedDelegate OnSlotStateChanged;

        #endregion !Events

        #region Class Fields

        /// <summary>
        /// The renderer that Draw uses. It stays null until InitializeIconsReel runs, so a Draw
        /// call before that draws nothing.
        /// </summary>
        private IIconsRenderer _currentRenderer;
        private StaticIconsRenderer _staticRenderer;
        private RotatingIconsRenderer _rotatingRenderer;

        // IconId buffers
        protected StoreIconSource _initialSource, _topStopSource, _stopSource;
        /// <summary>
        /// Supplies the icons shown while cells spin. Its GetNextIcon also picks each cell's next
        /// top-stop icon, and every call advances it.
        /// </summary>
        protected IUpdatableIconSource _rotationSource;

        private IconReelRotationProvider _rotationProvider;

        // calculable fields
        private ReelEngine _reelEngine;
        private Monosyne.Entities.Index _drawableIndex, _positionIndex;
        /// <summary>
        /// Icon ids that StopIconReel will not take as the next top icon. The set is empty by
        /// default and is read again at every stop.
        /// </summary>
        private IEnumerable<int> _prohibitedTopIcons;
        /// <summary>
        /// Maps an icon id to the id stored in the initial buffer. Only the first pair whose key
        /// matches is used.
        /// </summary>
        private IEnumerable<KeyValuePair<int, int>> _replacementIconsInfo;
        private float _accelerationDuration, _decelerationDuration;
        /// <summary>
        /// Game time taken once from the game at construction and passed to the provider's update
        /// and to the renderer each frame.
        /// </summary>
        public Monosyne.GameTime _time;

        #endregion

        #region Constructor

        public IconReelIconsSceneObject(Monosyne.Game game) : base(game)
        {
            _prohibitedTopIcons = Array<int>.Empty;
            _replacementIconsInfo = new Dictionary<int, int>();
            _time = game.GameTime;
        }

        #endregion !Constructor

        #region Public Methods

        /// <summary>
        /// The buffer size is ReelCount by LineCount, so width counts reels and height counts
        /// lines. For example, 5 reels and 3 lines give a 5x3 grid for all four buffers.
        /// </summary>
        public void InitializeIconsReel(ReelEngine reelEngine, int[][] iconsToRotate, float accelerationDuration, float decelerationDuration, int invalidIconId, float inset = 0f)
        {
            _reelEngine = reelEngine;
            _drawableIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            _positionIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.Position);
            _accelerationDuration = accelerationDuration;
            _decelerationDuration = decelerationDuration;

            var iconSize = new Monosyne.Size(_reelEngine.ReelConfig.ReelCount, _reelEngine.ReelConfig.LineCount);

            _initialSource = new StoreIconSource(iconSize, invalidIconId, reelEngine.IconModel);
            _rotationSource = new SequentialIconSource(iconSize, reelEngine.IconModel, iconsToRotate);
            _topStopSource = new StoreIconSource(iconSize, invalidIconId, reelEngine.IconModel);
            _stopSource = new StoreIconSource(iconSize, invalidIconId, reelEngine.IconModel);

            // This must come after _rotationSource is created, because seeding draws from it.
            InitializeTopStopIcons();

            // setup infrastructure
            _rotationProvider = CreateRotationProvider();
            _staticRenderer = new StaticIconsRenderer(this, imageModel);
            _rotatingRenderer = new RotatingIconsRenderer(this, imageModel, _reelEngine.ReelConfig.SymbolSize, iconSize, _rotationProvider, inset);

            // initial setup 
            SwitchToRenderer(_staticRenderer);

            // UpdateCells later finds this node with GetFirstChild and uses its inverse transform
            // to map entity positions.
            var containerNode = new ContainerNode(Game, 0);
            containerNode.Initialize();
            AddChild(containerNode);
        }

        /// <summary>
        /// A subclass can override this to supply another provider. It is called once, after every
        /// buffer exists.
        /// </summary>
        protected virtual IconReelRotationProvider CreateRotationProvider()
        {
            return new IconReelRotationProvider(_initialSource, _topStopSource, _stopSource, _rotationSource, this);
        }

        /// <summary>
        /// Seeds every cell of the top-stop buffer with the rotation source's next icon, advancing
        /// that source once per cell in reel-major order.
        /// </summary>
        private void InitializeTopStopIcons()
        {
            for (int i = 0; i < _topStopSource.Dimensions.Width; i++)
            {
                for (int j = 0; j < _topStopSource.Dimensions.Height; j++)
                {
                    SetTopStopIcon(i, j, _rotationSource.GetNextIcon(i, j).Id);
                }
            }
        }

        /// <summary>
        /// Replaces the spinning icon sets, then reseeds the top-stop buffer from the new sets.
        /// </summary>
        public void UpdateRotatingIcons(int[][] iconsToRotate)
        {
            _rotationSource.UpdateIcons(iconsToRotate);
            InitializeTopStopIcons();
        }

        /// <summary>
        /// The sequence is kept by reference and enumerated by Contains at each stop.
        /// </summary>
        public void SetProhibitedTopIcons(IEnumerable<int> prohibitedTopIcons)
        {
            _prohibitedTopIcons = prohibitedTopIcons;
        }

        public void SetReplacementIconInfo(IEnumerable<KeyValuePair<int, int>> replacementIconsInfo)
        {
            _replacementIconsInfo = replacementIconsInfo;
        }

        /// <summary>
        /// The initial buffer gets the replaced id but the stopped entity gets the original id.
        /// With the pair 7→2, SetVisibleIcon(0, 0, 7) stores 2 in the buffer and sets the entity's
        /// drawable to 7. If no stopped entity exists at the cell, only the buffer changes.
        /// </summary>
        public void SetVisibleIcon(int reel, int line, int iconId)
        {
            int iconIdToReplace = VerifyIconsReplacement(iconId);
            _initialSource.StoreIcon(reel, line, iconIdToReplace);
            Monosyne.Entities.Entity entity = _reelEngine.GetStopedEntity(reel, line);
            entity?.Set(_drawableIndex, iconId);
        }

        private void SetTopStopIcon(int reel, int line, int iconId)
        {
            _topStopSource.StoreIcon(reel, line, iconId);
        }

        public void StartIconReel(int reel, int line, float speed)
        {
            // Active state is sampled before and after the start, so the renderer switch and the
            // Animating event happen only on the move from no active cells to some. Restarting a
            // cell that is already active, or starting a second cell, raises nothing.
            bool hasAnyActiveIconsBefore = _rotationProvider.HasAnyActiveIcons();
            _rotationProvider.StartRotation(reel, line, _accelerationDuration, speed);

            if (!hasAnyActiveIconsBefore && _rotationProvider.HasAnyActiveIcons())
            {
                SwitchToRenderer(_rotatingRenderer);
                OnSlotStateChanged?.Invoke(IconReelSlotState.Animating);
            }
        }

        public void StartIconReel(ReelLocation location, float speed)
        {
            StartIconReel(location.ReelIndex, location.LineIndex, speed);
        }

        public void StartMultipleIconReel(float speed, params ReelLocation[] locations)
        {
            // Null or empty input does nothing. Locations are started in order, so a batch raises
            // Animating at most once.
            if (locations == null || locations.Length == 0)
            {
                return;
            }

            for(int i = 0; i < locations.Length; i++)
            {
                StartIconReel(locations[i].ReelIndex, locations[i].LineIndex, speed);
            }
        }
        
        public void ChangeIconReelSpeed(int reel, int line, float speed)
        {
            _rotationProvider.ChangeSpeed(reel, line, speed);
        }

        public void ChangeIconReelSpeed(ReelLocation location, float speed)
        {
            ChangeIconReelSpeed(location.ReelIndex, location.LineIndex, speed);
        }

        public void ChangeMultipleIconReelSpeed(float speed, params ReelLocation[] locations)
        {
            // Null or empty input does nothing; otherwise each location gets the same new speed.
            if (locations == null || locations.Length == 0)
            {
                return;
            }

            for (int i = 0; i < locations.Length; i++)
            {
                ChangeIconReelSpeed(locations[i].ReelIndex, locations[i].LineIndex, speed);
            }
        }

        public void StopIconReel(int reel, int line, int iconId)
        {
            // The stop icon is stored before StopRotation so that the provider has its target when
            // deceleration begins.
            _stopSource.StoreIcon(reel, line, iconId);
            _rotationProvider.StopRotation(reel, line, _decelerationDuration);

            // next top icon
            int topId;
            // Draws icons until it gets one outside the prohibited set. The loop ends only when
            // the source yields such an icon.
            do
            {
                topId = _rotationSource.GetNextIcon(reel, line).Id;
            } while (_prohibitedTopIcons.Contains(topId));

            SetTopStopIcon(reel, line, topId);
            // Puts the stop icon into the initial buffer and onto the stopped entity, with
            // replacement applied to the buffer only.
            SetVisibleIcon(reel, line, iconId);
        }

        public void StopIconReel(IconReelStopInfo stopInfo)
        {
            StopIconReel(stopInfo.Location.ReelIndex, stopInfo.Location.LineIndex, stopInfo.IconId);
        }

        public void StopMultipleIconReel(params IconReelStopInfo[] stopInfos)
        {
            // Null or empty input does nothing. Stops are applied one at a time in array order.
            if (stopInfos == null || stopInfos.Length == 0)
            {
                return;
            }

            for(int i = 0; i < stopInfos.Length; i++)
            {
                StopIconReel(stopInfos[i].Location.ReelIndex, stopInfos[i].Location.LineIndex, stopInfos[i].IconId);
            }
        }

        public IconReelSlotState GetIconReelState(int reel, int line)
        {
            return _rotationProvider.GetRotationState(reel, line);
        }

        public IconReelSlotState GetIconReelState(ReelLocation location)
        {
            return GetIconReelState(location.ReelIndex, location.LineIndex);
        }

        #endregion !Public Methods

        #region Private Methods

        void IRotationProviderObserver.OnIconReelStateChanged(int reel, int line, IconReelSlotState newState)
        {
            // Passes the provider's per-cell change straight to subscribers.
            OnReelStateChanged?.Invoke(reel, line, newState);
        }

        void IRotationProviderObserver.OnPostUpdateRotationProvider()
        {
            // Raises Idle each time the provider reports a post-update with no active cells.
            if (!_rotationProvider.HasAnyActiveIcons())
            {
                SwitchToRenderer(_staticRenderer);
                OnSlotStateChanged?.Invoke(IconReelSlotState.Idle);
            }
        }

        public override void Draw(RenderContext renderContext)
        {
            if (_currentRenderer != null)
            {
                // Cells are rebuilt before the provider update so that the provider steps with the
                // current on-screen positions.
                if (_rotationProvider.HasAnyActiveIcons())
                {
                    UpdateCells();
                    _rotationProvider.Update(_time);
                }

                // The renderer receives the current drawable icons and their draw-order comparer
                // every frame, whichever renderer is selected.
                _currentRenderer.UseIcons(DrawableIcons, IconDrawOrderComparer);
                _currentRenderer.RenderIcons(Game, _time, renderContext);
            }
        }

        private void SwitchToRenderer(IIconsRenderer renderer)
        {
            _currentRenderer = renderer;
        }

        /// <summary>
        /// Scans the pairs linearly and returns the value of the first matching key, or the id
        /// unchanged when no key matches. For example, with pairs {5→1, 5→3} an input of 5 gives 1.
        /// </summary>
        private int VerifyIconsReplacement(int storeIconId)
        {
            foreach (var iconInfo in _replacementIconsInfo)
            {
                if (iconInfo.Key == storeIconId)
                {
                    storeIconId = iconInfo.Value;
                    break;
                }
            }

            return storeIconId;
        }

        /// <summary>
        /// Rebuilds each stopped entity's local and world cells. The world cell is scaled on both
        /// axes by the screen to projection ratio.
        /// </summary>
        private void UpdateCells()
        {
            var symbolSize = _reelEngine.ReelConfig.SymbolSize;
            // World symbol size is the configured symbol size times this node's own transform
            // scale, before screen scaling.
            var worldSymbolSize = new Monosyne.Vector2D(symbolSize.X * TransformModel.Scale.X, symbolSize.Y * TransformModel.Scale.Y);
            var containerNode = GetFirstChild<ContainerNode>();

            IconReelScaleCalculator scaleCalculator = new IconReelScaleCalculator(this);

            for (var reel = 0; reel < _reelEngine.ReelConfig.ReelCount; ++reel)
                for (var line = 0; line < _reelEngine.ReelConfig.LineCount; ++line)
                {
                    Monosyne.Entities.Entity entity = _reelEngine.GetStopedEntity(reel, line);
                    // A cell with no stopped entity is skipped and keeps whatever cells the
                    // provider last held for it.
                    if (entity == null)
                    {
                        continue;
                    }
                    
                    var localPosition = entity.Get<Monosyne.Vector2D>(_positionIndex);
                    // The local cell is the entity's position with the unscaled symbol size.
                    var localCell = new Monosyne.RectangleF(localPosition.X, localPosition.Y, _reelEngine.ReelConfig.SymbolSize.X, _reelEngine.ReelConfig.SymbolSize.Y);
                    // The entity position is mapped through the container node's inverse
                    // transform.
                    var worldPosition = containerNode.TransformModel.InvertTransformVector(ref localPosition);
                    // Both X and Y are screen scaled here.
                    var worldCell = new Monosyne.RectangleF(worldPosition.X * scaleCalculator.ScreenScaleX, worldPosition.Y * scaleCalculator.ScreenScaleY, worldSymbolSize.X * scaleCalculator.ScreenScaleX, worldSymbolSize.Y * scaleCalculator.ScreenScaleY);

                    _rotationProvider.SetLocalCell(reel, line, localCell);
                    _rotationProvider.SetWorldCell(reel, line, worldCell);
                }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Clearing the reference makes a second Dispose call skip the renderer.
            _rotatingRenderer?.Dispose();
            _rotatingRenderer = null;
        }

        #endregion
    }

    /// <summary>
    /// Measures how many display pixels one projection unit covers on each axis, plus those ratios
    /// multiplied by a node's world scale. For example, a display 1920 wide with a projection plane
    /// 1280 wide gives ScreenScaleX 1.5.
    /// </summary>
    public class IconReelScaleCalculator
    {
        public readonly float ScreenScaleX, ScreenScaleY;
        public readonly float WorldScaleX, WorldScaleY;

        public IconReelScaleCalculator(AbstractNode source)
        {
            ScreenScaleX = (source.Game.GameView.CurrentDisplayMode.Width / source.Game.RenderSupport.DefaultProjectionState.Description.Planes.Width);
            ScreenScaleY = (source.Game.GameView.CurrentDisplayMode.Height / source.Game.RenderSupport.DefaultProjectionState.Description.Planes.Height);

            // The D element of the source node's world transform is used as one scale factor for
            // both axes.
            var worldScale = source.TransformModel.WorldTransform.Transform.D;

            WorldScaleX = worldScale * ScreenScaleX;
            WorldScaleY = worldScale * ScreenScaleY;
        }

        public Monosyne.Vector2D GetWorldPosition(AbstractNode node)
        {
            // Scales the node's world position by the screen ratios so it lands in display pixels.
            return new Monosyne.Vector2D() { X = node.TransformModel.WorldTransform.Position.X * ScreenScaleX, Y = node.TransformModel.WorldTransform.Position.Y * ScreenScaleY };
        }
    }

    /// <summary>
    /// One cell of the reel grid, given by reel index and line index.
    /// </summary>
    public struct ReelLocation
    {
        public readonly int ReelIndex;
        public readonly int LineIndex;

        public ReelLocation(int reelIndex, int lineIndex)
        {
            ReelIndex = reelIndex;
            LineIndex = lineIndex;
        }
    }

    /// <summary>
    /// The cell to stop and the icon id it should stop on.
    /// </summary>
    public struct IconReelStopInfo
    {
        public readonly ReelLocation Location;
        public readonly int IconId;

        public IconReelStopInfo(int reelIndex, int lineIndex, int iconId)
        {
            Location = new ReelLocation(reelIndex, lineIndex);
            IconId = iconId;
        }
    }
}
