/*
 * Creates the mascot character view for one clan, shows its items and plays its mood animations.
 * OnInitialize builds the view through the UI factory and maps each mood type to the view's
 * awaitable animation method. It then shows every stored item except the pre-hidden ones, and only
 * after that subscribes to model updates. On an update for its own clan, it hides the basic item
 * paired with each active item and shows the active one. Public calls warn and do nothing while
 * the view is missing, and OnDispose unsubscribes and disposes the view.
 */
using SF.Common.Utils;
using SF.Common.View;
using Monosyne.Scene.V3;
using BRITEVEX.ClansMascot.Character.View;
using BRITEVEX.ClansMascot.Common.Interactor;
using BRITEVEX.Viper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ContentSystem.Common;
using XLog;

namespace BRITEVEX.ClansMascot.Common.View.Presenter
{

    class ClansMascotCharacterPresenter : PresenterBase
    {
        /// <summary>
        /// A null ItemsToPreHide becomes an empty array, so the later Except call always gets a
        /// sequence.
        /// </summary>
        internal class Parameters
        {
            public Parameters(string clanId, string[] itemsToPreHide = null)
            {
                ClanId = clanId;
                ItemsToPreHide = itemsToPreHide ?? new string[0];
            }

            public string ClanId { get; }

            public string[] ItemsToPreHide { get; }
        }

        private static readonly Logger Log = LogManager.Default.GetLogger("ClansMascotCharacterPresenter");

        private ClansMascotCharacterView _characterView;

        private readonly IMascotInfoInteractor _interactor;

        private readonly IUIFactory _uiFactory;

        /// <summary>
        /// Stays empty until OnInitialize fills it, so ShowMoodAnimation completes at once for any
        /// mood before then.
        /// </summary>
        private readonly Dictionary<MascotMoodType, Func<Task>> _moodMap = new Dictionary<MascotMoodType, Func<Task>>();

        private readonly string[] _itemsToPreHide;

        private readonly string _clanId;

        private readonly IRandomProvider _randomProvider;

        /// <summary>
        /// The five moods PlayMascotFunMoodAnimation picks from; IdleAnim and TwistingAnim are left
        /// out.
        /// </summary>
        private readonly MascotMoodType[] _funMoods;

        public ClansMascotCharacterPresenter(
            Parameters parameters,
            IMascotInfoInteractor interactor,
            IUIFactory uiFactory,
            IRandomProvider randomProvider)
        {
            _interactor = interactor;
            _uiFactory = uiFactory;
            _randomProvider = randomProvider;
            _itemsToPreHide = parameters.ItemsToPreHide;
            _clanId = parameters.ClanId;
            _funMoods = new MascotMoodType[]
            {
                MascotMoodType.BeatBreastAnim,
                MascotMoodType.ShowTShirtAnim,
                MascotMoodType.WinHandUpAnim,
                MascotMoodType.WavingHandAnim,
                MascotMoodType.DanceAnim,
            };
        }

        /// <summary>
        /// The interactor's event carries any clan's id, so updates for other clans are ignored.
        /// </summary>
        void OnMascotInfoUpdated(string clanId)
        {
            if (_clanId == clanId)
            {
                RefreshExistItems();
            }
        }

        protected override async Task OnInitialize()
        {
            _characterView = await _uiFactory.CreateAndInitializeAsync<ClansMascotCharacterView>(DisposeToken);
            // The presenter may be completed while the view is being created; setup stops then.
            if (Completed)
            {
                return;
            }
            if (_characterView == null)
            {
                // Without a view there is nothing to present, so the presenter completes itself.
                Complete();
                return;
            }
            _moodMap[MascotMoodType.IdleAnim] = _characterView.MoodIdleAnim;
            _moodMap[MascotMoodType.WinHandUpAnim] = _characterView.MoodWinHandUpAnim;
            _moodMap[MascotMoodType.TwistingAnim] = _characterView.MoodTwistingAnim;
            _moodMap[MascotMoodType.DanceAnim] = _characterView.MoodDanceAnim;
            _moodMap[MascotMoodType.WavingHandAnim] = _characterView.MoodWavingHandAnim;
            _moodMap[MascotMoodType.ShowTShirtAnim] = _characterView.MoodsShowTShirtAnim;
            _moodMap[MascotMoodType.BeatBreastAnim] = _characterView.MoodBeatBreastAnim;
            // Initial items are shown before subscribing, so update handling starts only once the
            // view and mood map exist.
            RefreshItemsWithoutPreHidden();
            _interactor.ModelUpdated += OnMascotInfoUpdated;
        }

        public void AddCharacterInHolder(ContainerNode characterHolder)
        {
            if (characterHolder == null || _characterView == null)
            {
                Log.Warn("Add Mascot in holder: holder or character is null");
                return;
            }
            Log.Info($"Character '{GetHashCode()}' was added to holder.");
            characterHolder.AddChild(_characterView.GetView);
        }
        public Task PlayMascotFunMoodAnimation()
        { 
            // Called with 0 and the array length, five. Indexing _funMoods needs the result to
            // stay below five.
            int index = _randomProvider.GetInt(0, _funMoods.Length);
            return ShowMoodAnimation(_funMoods[index]);
        }

        public Task ShowMoodAnimation(MascotMoodType moodType)
        {
            if (_characterView == null)
            {
                Log.Warn($"Can not ShowMoodAnimation. _characterView is not created.");
                return Task.CompletedTask;
            }
            if (_moodMap.TryGetValue(moodType, out var showAction))
            {
                // Returns the view's animation task so the caller can await the mood finishing.
                return showAction();
            }
            return Task.CompletedTask;
        }

        public void ShowItem(string itemId)
        {
            if (_characterView == null)
            {
                Log.Warn($"Can not ShowItem itemId={itemId}. _characterView is not created.");
                return;
            }
            _characterView.ShowMascotItems(itemId);
        }
        public void HideItem(string itemId)
        {
            if (_characterView == null)
            {
                Log.Warn($"Can not HideItem itemId={itemId}. _characterView is not created.");
                return;
            }
            _characterView.HideMascotItems(itemId);
        }

        protected override void OnDispose()
        {
            _interactor.ModelUpdated -= OnMascotInfoUpdated;
            // The IsDisposed check keeps the view from being disposed a second time when it was
            // already released elsewhere.
            if (_characterView != null && !_characterView.IsDisposed)
            {
                Log.Info($"Character '{GetHashCode()}' was disposed.");
                _characterView.Dispose();
            }
        }

        /// <summary>
        /// For each items types(Crown, Cape, etc) may be should to display mutually exclusive items in spine animation.
        /// This method hide basic item for currently active item if it need.
        /// For example: the player buys a new Crown, so should hide basic Crown.
        /// </summary>
        private void HideBasicIdIfNeed(string activeId)
        {
            // An empty pair id means the active item has no basic counterpart and nothing is
            // hidden.
            string pairId = _interactor.GetMascotInfo(_clanId)
                .GetPairedItemId(activeId);
            if (pairId.Length > 0)
            {
                HideItem(pairId);
            }
        }

        /// <summary>
        /// Show all items from storage except itemsToPreHide from initialisation parameters
        /// </summary>
        void RefreshItemsWithoutPreHidden()
        {
            // Except is a set difference, so an item id appearing twice is shown only once and any
            // id in _itemsToPreHide is skipped.
            foreach (var itemId in _interactor
                .GetMascotItemsModel(_clanId)
                .Select(item => item.ActiveId)
                .Except(_itemsToPreHide)
            )
            {
                ShowItem(itemId);
            }
        }
        /// <summary>
        /// Unlike the initial refresh, this ignores ItemsToPreHide. For each item it hides the
        /// paired basic item before showing the active one, so a bought extend item replaces its
        /// basic version on screen.
        /// </summary>
        public void RefreshExistItems()
        {
            foreach (var itemId in _interactor.GetMascotItemsModel(_clanId))
            {
                HideBasicIdIfNeed(itemId.ActiveId);
                ShowItem(itemId.ActiveId);
            }
        }
    }
}
