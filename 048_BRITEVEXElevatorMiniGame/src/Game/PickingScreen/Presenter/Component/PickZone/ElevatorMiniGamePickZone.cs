/*
 * Builds one pick item per node in the pick zone view and routes every item click into the single
 * Pick event, which carries the clicked item's id. For each stage it sets every item's
 * availability, cover image and idle animation, and it starts the idles one after another, each a
 * little later than the one before. When a pick result arrives, it either reveals the bomb on the
 * chosen item or reveals the reward image and value on every item, then waits a fixed time so the
 * animations can play. Initialize must run first because it creates the item array that every
 * other method walks. Deinitialize detaches the click handlers, unloads the items and clears the
 * array.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Contracts;
using Autofac;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;
using System;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
using JetBrains.Annotations;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.PickZone.View;
using BRITEVEX.ElevatorMiniGame.Common.Cache;
using BRITEVEX.ElevatorMiniGame.Game.Common.Utils;
using BRITEVEX.ElevatorMiniGame.BonusGame.Root;
using BRITEVEX.ElevatorMiniGame.Game.Common.Formatter;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.PickZone
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal class ElevatorMiniGamePickZone : IElevatorMiniGamePickZone
    {
        /// <summary>
        /// Step between item idle start delays: SetupStage multiplies it by the item's index, so
        /// item 0 starts at once, item 1 after 200 and item 3 after 600.
        /// </summary>
        private const int ItemIdleStartDelay = 200;
        /// <summary>
        /// Time ShowPickResult waits after starting the reveal animations, the same for the bomb
        /// path and the win path.
        /// </summary>
        private const int ShowPickResultDuration = 1500;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ElevatorMiniGamePickZone");

        private readonly IElevatorMiniGameViewPickZone _pickZoneView;
        private readonly IImageCache _imageCache;
        private readonly SF.Common.View.IUIFactory _uiFactory;
        private readonly IElevatorMiniGameDynamicAssetsManager _assetsManager;
        private readonly IBonusGameStateExtractor _gameStateExtractor;
        private readonly IElevatorMiniGameRewardValueFormatter _rewardValueFormatter;
        private readonly IDelayWrapper _delayWrapper;

        /// <summary>
        /// Null before Initialize and after Deinitialize; each item's array index is also its item
        /// id.
        /// </summary>
        [CanBeNull]
        private ElevatorMiniGamePickItem[] _pickItems;

        /// <summary>
        /// Starts as an empty delegate so OnItemClick can raise it without a null check.
        /// </summary>
        public event Action<int> Pick = delegate { };

        #region Constructors

        /// <summary>
        /// Only stores the collaborators; no view or item work happens until Initialize.
        /// </summary>
        public ElevatorMiniGamePickZone(IElevatorMiniGameViewPickZone pickZoneView, IImageCache imageCache, SF.Common.View.IUIFactory uiFactory,
            IElevatorMiniGameDynamicAssetsManager assetsManager, IBonusGameStateExtractor gameStateExtractor, IElevatorMiniGameRewardValueFormatter rewardValueFormatter, IDelayWrapper delayWrapper)
        {
            _pickZoneView = pickZoneView;
            _imageCache = imageCache;
            _uiFactory = uiFactory;
            _assetsManager = assetsManager;
            _gameStateExtractor = gameStateExtractor;
            _rewardValueFormatter = rewardValueFormatter;
            _delayWrapper = delayWrapper;
        }

        #endregion

        /// <summary>
        /// The order matters: the items must exist before Subscribe and SetupStage run, because
        /// both of them walk _pickItems.
        /// </summary>
        public void Initialize(BonusGameState gameState, string levelType)
        {
            _pickZoneView.InitializePickZone();

            // create items
            _pickItems = _pickZoneView.PickItemNodes
                .Select(x => new ElevatorMiniGamePickItem(_imageCache, _delayWrapper, _uiFactory))
                .ToArray();

            // Each item gets its node position as both its initialization index and its item id,
            // so the ids later compared with the game state are node positions.
            for (var i = 0; i < _pickZoneView.PickItemNodes.Length; i++)
            {
                var pickItemNode = _pickZoneView.PickItemNodes[i];
                var pickItem = _pickItems[i];
                pickItem.Initialize(_pickZoneView.SceneGame, pickItemNode, i);
                pickItem.SetItemId(i);
            }

            // subscribe
            Subscribe();

            // setup stage
            SetupStage(gameState, levelType, true);
        }

        /// <summary>
        /// Unsubscribe has to run before the array is cleared, because it walks the same array to
        /// detach OnItemClick.
        /// </summary>
        public void Deinitialize()
        {
            // unsubscribe
            Unsubscribe();

            // unload all items
            foreach (var pickItem in _pickItems)
            {
                pickItem.Deinitialize();
            }
            _pickItems = null;

            _pickZoneView.DeinitializePickZone();
        }

        /// <summary>
        /// Reuses the existing items; passing false means the bomb restore rule in
        /// CheckItemAvailability never makes an item unavailable here.
        /// </summary>
        public void NewStage(BonusGameState gameState, string levelType)
        {
            SetupStage(gameState, levelType, false);
        }

        /// <summary>
        /// Returns Unit.Nothing on every path. If the state has no selected item, it logs an error
        /// and returns at once, without any reveal or delay.
        /// </summary>
        public async Task<Unit> ShowPickResult(BonusGameState gameState)
        {
            var selectedItem = _gameStateExtractor.GetSelectedItem(gameState);
            if (selectedItem == null)
            {
                Log.Error("Missing selected item in response.");
                return Unit.Nothing;
            }
            var pickedItemId = selectedItem.Id;

            // Bomb path: only the picked item is changed, shown with its lose image and bomb
            // animation, while the other items stay as they were.
            var isBomb = _gameStateExtractor.IsItemWithBomb(gameState, pickedItemId);
            if (isBomb)
            {
                var itemWithBomb = _pickItems.FirstOrDefault(x => x.ItemId == pickedItemId);

                // set image to reveal the actual bomb image
                SetItemReward(itemWithBomb, gameState, true);

                // show bomb animation
                itemWithBomb.ShowBomb();

                // wait for animation
                await _delayWrapper.Delay(ShowPickResultDuration);

                return Unit.Nothing;
            }

            // Win path: every item gets its reward image and value, then the picked item plays its
            // win animation and all the others are dimmed.
            foreach (var pickItem in _pickItems)
            {
                // set image value to reveal actual value
                SetItemReward(pickItem, gameState, false);

                if (pickItem.ItemId == pickedItemId)
                {
                    // planned win - start win value animation
                    pickItem.ShowWin();
                }
                else
                {
                    // other items - hide value
                    pickItem.ShowDimmed();
                }
            }

            // wait for animation
            await _delayWrapper.Delay(ShowPickResultDuration);

            return Unit.Nothing;
        }

        /// <summary>
        /// Highlights only the item with the matching id and puts every other item back under its
        /// cover; an id that matches no item leaves all items covered.
        /// </summary>
        public void Anticipate(int pickedItemId)
        {
            for (var i = 0; i < _pickItems.Length; i++)
            {
                var pickItem = _pickItems[i];
                if (pickItem.ItemId == pickedItemId)
                {
                    pickItem.Anticipate();
                }
                else
                {
                    pickItem.ShowCover();
                }
            }
        }

        /// <summary>
        /// Called with initial set to true from Initialize and set to false from NewStage. The
        /// cover is looked up once from the level and the level type, then applied to every item.
        /// </summary>
        private void SetupStage(BonusGameState gameState, string levelType, bool initial)
        {
            var itemCover = _assetsManager.GetItemCover(gameState.Level, levelType);

            // Every item is reset to its cover and given an idle delay based on its index, so the
            // idles start in sequence.
            for (var i = 0; i < _pickItems.Length; i++)
            {
                var pickItem = _pickItems[i];

                // select is available if item is 1. unselected
                var isAvailable = CheckItemAvailability(gameState, pickItem.ItemId, initial);
                pickItem.Available(isAvailable);

                // set cover in case of extra pick step
                pickItem.SetCover(itemCover);
                // show cover by default
                pickItem.ShowCover();
                // play item idle animation
                pickItem.Idle(ItemIdleStartDelay * i);
            }
        }

        /// <summary>
        /// During BombExtraPick, an item is available only if the state lists it as not selected,
        /// and an id missing from the state gives false. Otherwise an item is unavailable only when
        /// all three hold: this is the initial setup, the extractor asks for the bomb flow to be
        /// restored, and the item has the bomb. For example, item 2 with the bomb gives false
        /// during Initialize, but true during NewStage.
        /// </summary>
        private bool CheckItemAvailability(BonusGameState gameState, int itemId, bool initial)
        {
            var isBombFlow = gameState.GameStep == BonusGameStep.BombExtraPick;
            if (isBombFlow)
            {
                return gameState.Items.Any(x => x.Id == itemId && !x.Selected);
            }
            return !initial || !_gameStateExtractor.ShouldRestoreBombFlow(gameState) || _gameStateExtractor.IsItemWithBomb(gameState, itemId) == false;
        }

        /// <summary>
        /// Both branches use the same image lookup; isLose decides whether the image becomes the
        /// lose image or the reward image plus its value text.
        /// </summary>
        private void SetItemReward(ElevatorMiniGamePickItem pickItem, BonusGameState gameState, bool isLose)
        {
            var pickZoneRewardImage = _assetsManager.GetPickZoneRewardImage(gameState, pickItem.ItemId);
            if (isLose == false)
            {
                pickItem.SetReward(pickZoneRewardImage);
                var itemRewardValue = GetRewardValue(gameState, pickItem.ItemId);
                pickItem.SetRewardValue(itemRewardValue);
            }
            else
            {
                pickItem.SetLoseImage(pickZoneRewardImage);
            }
        }

        /// <summary>
        /// Returns an empty string when the item has no reward, when its value is below 1, or when
        /// IsEqual reports it equal to 1 with the 0.01 argument. For example, 0.5 and 1 give no
        /// text, while 2.5 is passed to the formatter.
        /// </summary>
        private string GetRewardValue(BonusGameState gameState, int itemId)
        {
            var reward = _gameStateExtractor.GetItemReward(gameState, itemId);
            if (reward == null)
            {
                return string.Empty;
            }
            var rewardValue = reward.Value;
            if (rewardValue < 1
                || rewardValue.IsEqual(1, 0.01))
            {
                return string.Empty;
            }

            return _rewardValueFormatter.Format(rewardValue);
        }

        /// <summary>
        /// Attaches the same OnItemClick handler to every item, so the matching -= in Unsubscribe
        /// removes exactly these handlers.
        /// </summary>
        private void Subscribe()
        {
            foreach (var pickItem in _pickItems)
            {
                pickItem.ItemClick += OnItemClick;
            }
        }

        private void Unsubscribe()
        {
            foreach (var pickItem in _pickItems)
            {
                pickItem.ItemClick -= OnItemClick;
            }
        }

        /// <summary>
        /// Forwards the item's id unchanged to anyone listening on Pick.
        /// </summary>
        private void OnItemClick(int itemId)
        {
            Pick(itemId);
        }
    }
}
