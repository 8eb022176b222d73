/*
 * Drives a dialogue cut scene one line at a time. SetupNextLine moves the index forward, waits for
 * that line's background (preloaded when possible) and starts loading the line after it.
 * ShowNextLine then hides the previous bubble, places the speaker on the left or right and turns
 * advancing back on. Advancing happens on a scene click or when the auto-switch timer elapses, and
 * both go through SwitchLine. Character and name-plate images are cached per character id and
 * released once that character no longer speaks. Cancelling the shared token source on view
 * disposal makes pending loads and steps return early.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Stories.AssetsProvider;
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.Presenters.Common;
using BRITEVEX.Stories.Presenters.SlotoStories.View;
using BRITEVEX.Stories.Views.Common;
using BRITEVEX.Stories.Views.SlotoStories;
using SF.Common.Sound;
using Logger = XLog.Logger;
using LogManager = XLog.LogManager;
using Monosyne;
using Monosyne.Tools;

namespace BRITEVEX.Stories.Presenters.SlotoStories
{
    public class StoriesCutScenePresenter : PresenterBase<IStoriesCutSceneView>, IStoriesCutScenePresenter,
        IStoriesPopup
    {
        /// <summary>
        /// Auto-switch interval in milliseconds, used when the model's AutoSwitchTimeSec is zero or
        /// negative.
        /// </summary>
        private const int DefaultAutoSwitchTime = 20000;
        private static readonly Logger Log = LogManager.Default.GetLogger("StoriesCutScenePresenter");
        private readonly CancellationTokenSource _disposeTokenSource;
        private readonly StoryCutSceneModel _cutSceneModel;
        private readonly IStoriesCutSceneAssetsProvider _cutSceneAssetsProvider;
        private readonly IStreamSoundPlayerProvider _soundPlayerProvider;
        private readonly GameTimer _autoSwitchTimer;
        /// <summary>
        /// Character images keyed by character id. LoadCharacter fills this together with
        /// _characterNameImages, and DisposeUnNeededCharacter or OnViewDispose releases them.
        /// </summary>
        private readonly Dictionary<string, AbstractNode> _characters = new Dictionary<string, AbstractNode>();

        private readonly Dictionary<string, AbstractNode> _characterNameImages =
            new Dictionary<string, AbstractNode>();

        private int _currentLineIndex;
        /// <summary>
        /// The side the current speaker occupies. It flips only when the speaker changes between
        /// consecutive lines.
        /// </summary>
        private bool _isCharacterRightSide;
        /// <summary>
        /// Background load already started for the line after the current one, so the next
        /// SetupNextLine awaits it instead of loading again.
        /// </summary>
        private Task<AbstractNode> _currentLoadingLine;
        private AbstractNode _currentBackGround;
        private IStreamSoundPlayer _soundPlayer;

        /// <summary>
        /// Events start with empty handlers so they can be raised without a null check.
        /// </summary>
        public event Action PrepareQuestion = () => { };
        public event Action<bool> CutSceneEnded = a => { };
        public event Action CutSceneClicked = () => { };

        public StoriesCutScenePresenter([NotNull] PresenterParameters parameters,
            StoryCutSceneModel model,
            IStoriesCutSceneAssetsProvider cutSceneAssetsProvider,
            IStreamSoundPlayerProvider soundPlayerProvider)
            : base(parameters)
        {
            _cutSceneModel = model;
            // Converts seconds to milliseconds, so 5 becomes 5000, and zero or negative falls back
            // to 20000. EnableChange starts the timer only for a non-zero value, so 0 turns
            // auto-switching off while -1 still switches every 20 seconds.
            int switchTime = _cutSceneModel.AutoSwitchTimeSec <= 0
                ? DefaultAutoSwitchTime
                : _cutSceneModel.AutoSwitchTimeSec * 1000;
            _autoSwitchTimer = new GameTimer(switchTime);
            // The timer stays stopped until the first line is shown and EnableChange starts it.
            _autoSwitchTimer.Stop();
            _cutSceneAssetsProvider = cutSceneAssetsProvider;
            _soundPlayerProvider = soundPlayerProvider;
            _disposeTokenSource = new CancellationTokenSource();
            _currentLineIndex = -1;
            _isCharacterRightSide = false;
            _autoSwitchTimer.Elapsed += SwitchLine;
        }

        /// <summary>
        /// Shows the line chosen by the last SetupNextLine. While the index is still -1, the line
        /// lookup in ShowNextLine is out of range, so SetupNextLine has to run first.
        /// </summary>
        public async void Show(CancellationToken cancellationToken)
        {
            await ShowNextLine();
        }

        public void PlayBgSound()
        {
            // _soundPlayer is created by the first GetLineBackground call, so this needs
            // SetupNextLine to have completed.
            _soundPlayer.Play(true);
        }

        /// <summary>
        /// Shared by clicks and the timer. After SetupNextLine the index may be past the last line,
        /// in which case the cut scene has already ended and nothing is shown.
        /// </summary>
        private async void SwitchLine()
        {
            await SetupNextLine();
            if (_currentLineIndex < _cutSceneModel.Lines.Length)
            {
                await ShowNextLine();
            }
        }

        public async Task SetupNextLine()
        {
            // Unhooking the click handler and stopping the timer first means extra clicks or ticks
            // during the load cannot advance the index a second time. SceneChanged re-enables both
            // once the line is shown.
            DisableChange();
            ++_currentLineIndex;
            if (_currentLineIndex >= _cutSceneModel.Lines.Length)
            {
                // Past the last line, the background sound stops and the end is reported instead
                // of loading anything.
                _soundPlayer.Stop();
                CutSceneEnded(false);
                return;
            }
            // Uses the load that StartNextLineLoading began during the previous line, or loads now
            // for the first line. The result is null if the load was cancelled or the image was
            // missing.
            AbstractNode backgroundImage = await (_currentLoadingLine ?? GetLineBackground(_currentLineIndex));
            _currentBackGround = backgroundImage;
            if (_disposeTokenSource.IsCancellationRequested)
            {
                return;
            }
            // Preloads the next line so its background is usually ready when the next
            // SetupNextLine awaits it. On the last line it raises PrepareQuestion instead.
            StartNextLineLoading();
        }

        private async Task ShowNextLine()
        {
            // The first line has no bubble to hide. Later lines hide the bubble on the side the
            // previous speaker used, before any side change.
            if (_currentLineIndex != 0)
            {
                if (_isCharacterRightSide)
                {
                    await View.HideRightBubble(_disposeTokenSource.Token);
                }
                else
                {
                    await View.HideLeftBubble(_disposeTokenSource.Token);
                }
            }
            if (_disposeTokenSource.IsCancellationRequested)
            {
                return;
            }
            StoryCutSceneLineModel line = _cutSceneModel.Lines[_currentLineIndex];
            int prevLineIndex = _currentLineIndex - 1;
            string prevCharacterId = prevLineIndex >= 0 ? _cutSceneModel.Lines[prevLineIndex].CharacterId : string.Empty;
            if (line.CharacterId == prevCharacterId || string.IsNullOrEmpty(prevCharacterId))
            {
                SetAssets();
            }
            else
            {
                await SetAssetsAndChangeSide();
            }

            // Clicks and the timer come back only after the bubble and side animations finish and
            // the presenter is still alive.
            if (!_disposeTokenSource.Token.IsCancellationRequested)
            {
                SceneChanged();
            }
        }

        private void SetAssets()
        {
            StoryCutSceneLineModel line = _cutSceneModel.Lines[_currentLineIndex];
            StoryCutSceneCharacterModel character =
                _cutSceneModel.GetCharacter(line.CharacterId);
            // Missing entries, such as after a failed LoadCharacter, leave null images that are
            // passed to the view as they are.
            _characters.TryGetValue(line.CharacterId, out AbstractNode characterImage);
            _characterNameImages.TryGetValue(line.CharacterId, out AbstractNode characterNameImage);
            // An animation is set only for animated characters whose cached node is a
            // StoryCharacterAnimation; any other node is shown unchanged.
            if (character.IsAnimated)
            {
                if (characterImage is StoryCharacterAnimation storyCharacterAnimation)
                {
                    Log.Info($"Setting animation for character {character.ResourceTag}");
                    storyCharacterAnimation.SetAnimation(line.CharacterAnimation,
                        _cutSceneModel.GetCharacterCustomizations(line.CharacterId));
                }
            }
            if (_isCharacterRightSide)
            {
                // Only the right side takes the flippable flag.
                base.View.SetLineRight(line.Text, _currentBackGround, characterImage, characterNameImage,
                    character.IsFlippable);
            }
            else
            {
                base.View.SetLineLeft(line.Text, _currentBackGround, characterImage, characterNameImage);
            }
        }

        private Task SetAssetsAndChangeSide()
        {
            // The background slides only on the first line or when its URL differs from the
            // previous line's. Otherwise it is switched in place and only the character animates.
            bool isBgAnimated = _currentLineIndex <= 0 ||
                                _cutSceneModel.Lines[_currentLineIndex - 1].BackgroundImageUrl != 
                                _cutSceneModel.Lines[_currentLineIndex].BackgroundImageUrl;
            _isCharacterRightSide = !_isCharacterRightSide;
            // Assets are set after the flip so the view fills the new side before the switch
            // animation starts.
            SetAssets();
            if (!_isCharacterRightSide)
            {
                return ChangeSceneToLeft(isBgAnimated);
            }
            else
            {
                return ChangeSceneToRight(isBgAnimated);
            }
        }

        private Task ChangeSceneToRight(bool isBgAnimated)
        {
            if (isBgAnimated)
            {
                // The background and character animations run together, and the returned task
                // finishes when both do.
                return Task.WhenAll(
                    View.AnimateBgToRight(_disposeTokenSource.Token),
                    View.SwitchCharacterToRight(_disposeTokenSource.Token));
            }
            else
            {
                View.ChangeBgToRight();
                return View.SwitchCharacterToRight(_disposeTokenSource.Token);
            }
        }

        private Task ChangeSceneToLeft(bool isBgAnimated)
        {
            if (isBgAnimated)
            {
                return Task.WhenAll(
                    View.AnimateBgToLeft(_disposeTokenSource.Token),
                    View.SwitchCharacterToLeft(_disposeTokenSource.Token));
            }
            else
            {
                View.ChangeBgToLeft();
                return View.SwitchCharacterToLeft(_disposeTokenSource.Token);
            }
        }

        private void SceneChanged()
        {
            // Releases the previous speaker if no later line needs it, then lets a click or the
            // timer move on.
            DisposeUnNeededCharacter();
            EnableChange();
        }

        private void EnableChange()
        {
            base.View.SceneClicked += OnSceneClicked;
            if (_cutSceneModel.AutoSwitchTimeSec != 0)
            {
                _autoSwitchTimer.Reset();
                _autoSwitchTimer.Start();
            }
        }

        private void OnSceneClicked()
        {
            // Listeners hear about the click before the line advances.
            CutSceneClicked();
            SwitchLine();
        }

        private void DisableChange()
        {
            View.SceneClicked -= OnSceneClicked;
            _autoSwitchTimer.Stop();
        }

        private void StartNextLineLoading()
        {
            int nextLineIndex = _currentLineIndex + 1;
            if (nextLineIndex < _cutSceneModel.Lines.Length)
            {
                _currentLoadingLine = GetLineBackground(nextLineIndex);
            }
            else
            {
                PrepareQuestion();
            }
        }

        public void DisposeUnNeededCharacter()
        {
            int prevLineIndex = _currentLineIndex - 1;
            if (prevLineIndex <= 0)
            {
                return;
            }
            string characterId = _cutSceneModel.Lines[prevLineIndex].CharacterId;
            // The scan starts at the current line, so it returns only when characterId speaks
            // again later in the cut scene.
            for (int index = prevLineIndex + 1; index < _cutSceneModel.Lines.Length; ++index)
            {
                if (_cutSceneModel.Lines[index].CharacterId == characterId)
                {
                    return;
                }
            }
            if (_characters.ContainsKey(characterId))
            {
                _characters[characterId].Dispose();
                _characters.Remove(characterId);
            }
            if (_characterNameImages.ContainsKey(characterId))
            {
                _characterNameImages[characterId].Dispose();
                _characterNameImages.Remove(characterId);
            }
        }

        private async Task<bool> LoadCharacter(string id)
        {
            // Loading is skipped only when both images are cached. The two dictionaries are only
            // ever added to together, so they hold the same ids.
            if (_characters.ContainsKey(id) && _characterNameImages.ContainsKey(id))
            {
                return true;
            }

            StoryCutSceneCharacterModel character = _cutSceneModel.GetCharacter(id);

            // The character and name-plate loads run concurrently.
            Task<AbstractNode> characterTask = _cutSceneAssetsProvider.GetCharacter(character, _disposeTokenSource.Token);
            Task<AbstractNode> characterNameImageTask =
                _cutSceneAssetsProvider.GetImage(character.NamePlateImageUrl, _disposeTokenSource.Token);
            await Task.WhenAll(characterTask, characterNameImageTask);
            if (_disposeTokenSource.Token.IsCancellationRequested)
            {
                // After cancellation, whatever did load is disposed instead of cached, since
                // OnViewDispose has already released the dictionaries.
                characterTask.Result?.Dispose();
                characterNameImageTask.Result?.Dispose();
                return false;
            }
            if (!characterTask.IsCompleted || !characterNameImageTask.IsCompleted)
            {
                return false;
            }
            AbstractNode characterImage = characterTask.Result;
            if (characterImage == null)
            {
                return false;
            }
            AbstractNode characterNameImage = characterNameImageTask.Result;

            // A character without a name plate is not cached. Its image is disposed so nothing
            // leaks, and a later call tries both loads again.
            if (characterNameImage == null)
            {
                characterImage.Dispose();
                return false;
            }
            _characters.Add(id, characterImage);
            _characterNameImages.Add(id, characterNameImage);
            return true;
        }

        private async Task<AbstractNode> GetLineBackground(int index)
        {
            StoryCutSceneLineModel lineModel = _cutSceneModel.Lines[index];
            // The background sound player is fetched once, during the first line's load, and
            // reused for the rest of the cut scene.
            if (_soundPlayer == null)
            {
                _soundPlayer = await _soundPlayerProvider.GetPlayer(_cutSceneModel.BgSoundUrl, _disposeTokenSource.Token);
                if (_disposeTokenSource.IsCancellationRequested)
                {
                    return null;
                }
            }
            // The line's character is loaded before its background. A failed character load is not
            // treated as an error, and the background still loads.
            await LoadCharacter(lineModel.CharacterId);
            if (_disposeTokenSource.Token.IsCancellationRequested)
            {
                return null;
            }
            var image = await _cutSceneAssetsProvider.GetImage(lineModel.BackgroundImageUrl, _disposeTokenSource.Token);
            // Null tells SetupNextLine the background is unavailable, and that null is then stored
            // as the current background.
            if (_disposeTokenSource.Token.IsCancellationRequested || image == null)
            {
                return null;
            }
            return image;
        }

        protected override void OnViewDispose()
        {
            // Nodes are disposed before the token is cancelled. Loads that finish later see the
            // cancellation and dispose their own results.
            foreach (AbstractNode characterNameImage in _characterNameImages.Values)
            {
                characterNameImage?.Dispose();
            }
            foreach (AbstractNode character in _characters.Values)
            {
                character?.Dispose();
            }
            View.SceneClicked -= OnSceneClicked;
            _disposeTokenSource.Cancel();
            _autoSwitchTimer.Stop();
            _soundPlayer?.Dispose();
            base.OnViewDispose();
        }

        /// <summary>
        /// Exposes the presenter's view container through the IStoriesPopup interface.
        /// </summary>
        ContainerNode IStoriesPopup.ViewContainer => ViewContainer;
    }
}
