/*
 * Plays a cut scene line by line. Each line's background, character and name plate nodes and its
 * speech and emotion sounds are loaded and shown. The scene then advances on a click, on the
 * auto-switch timer, or when the line's speech sound finishes. SetupNextLine moves
 * _currentLineIndex forward, awaits the resources preloaded for that line (or loads them) and
 * starts preloading the next line. ShowLine then hides the previous bubble, changes the
 * background, places the speaker and re-enables input. _activeCharacters maps speaker ids to
 * character ids and decides whether a character is set, updated, moved or removed. Disposal
 * cancels the shared token so pending loads and continuations stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Device;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Components;
using SF.Common.Sound;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Stories.AssetsProvider;
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.Presenters.MysteryStories.Views;
using BRITEVEX.Stories.Views.Common;
using Logger = XLog.Logger;

namespace BRITEVEX.Stories.Presenters.MysteryStories
{
    public class MysteryStoriesCutScenePresenter :
        PresenterBase<IMysteryStoriesCutSceneView>,
        Common.IStoriesCutScenePresenter,
        IStoriesPopup
    {
        /// <summary>
        /// Used when the model gives no positive auto-switch time.
        /// </summary>
        private const int DefaultAutoSwitchTime = 20000;
        
        private readonly StoryCutSceneModel _cutSceneModel;

        private readonly IStoriesCutSceneAssetsProvider _cutSceneAssetsProvider;
        private readonly IStreamSoundPlayerProvider _soundPlayerProvider;
        /// <summary>
        /// Cancelled only in OnViewDispose; loads and continuations check it before touching the
        /// view or storing results.
        /// </summary>
        private readonly CancellationTokenSource _disposeTokenSource;
        /// <summary>
        /// Sound players keyed by line index; TryPlayLineSounds removes an entry when its line
        /// plays, so each is played at most once.
        /// </summary>
        private readonly Dictionary<int, IStreamSoundPlayer> _speechSounds;
        private readonly Dictionary<int, IStreamSoundPlayer> _emotionSounds;

        /// <summary>
        /// Speaker id to character id for characters currently on screen; GetCharacterSpeakerId and
        /// RemoveActiveCharacter act on the first speaker id found for a character.
        /// </summary>
        private readonly Dictionary<string, string> _activeCharacters;
        /// <summary>
        /// Character and name plate nodes keyed by character id, kept while a later line still uses
        /// that character.
        /// </summary>
        private readonly Dictionary<string, AbstractNode> _loadedCharacters;
        private readonly Dictionary<string, AbstractNode> _loadedCharacterPlates;
        /// <summary>
        /// Nodes released while still in the render loop; TryDisposePostponedNodes or OnViewDispose
        /// disposes them later.
        /// </summary>
        private readonly List<AbstractNode> _postponedDisposeNodes;

        private readonly GameTimer _autoSwitchTimer;
        
        /// <summary>
        /// Preload task for the line after the current one; SetupNextLine awaits it instead of
        /// loading anew.
        /// </summary>
        private Task<AbstractNode> _currentLoadingLine;
        private AbstractNode _currentBackGround;
        private StoryCharacterAnimation _previousActiveCharacter;
        private string _previousActiveSpeakerId;
        private string _previousActiveCharacterId;
        private bool _isPreviousCharacterAnimated;
        private int _currentLineIndex;
        /// <summary>
        /// Side of the current background, 0 or 1; TryChangeBackground flips it on each animated
        /// change.
        /// </summary>
        private int _previousBgIndex;
        /// <summary>
        /// True while a speech sound plays for the line; its PlayFinished advances the line, so
        /// EnableChange does not start the timer.
        /// </summary>
        private bool _speechSoundActive;
        private bool _isQuestionLoaded;
        
        private IStreamSoundPlayer _soundPlayer;
        private IStreamSoundPlayer _speechSoundPlayer;
        private IStreamSoundPlayer _emotionSoundPlayer;

        public event Action PrepareQuestion = () => { };
        public event Action<bool> CutSceneEnded = a => { };
        public event Action CutSceneClicked = () => { };

        private static readonly Logger Log = XLog.LogManager.Default.GetLogger(typeof(MysteryStoriesCutScenePresenter).Name);

        ContainerNode IStoriesPopup.ViewContainer => ViewContainer;

        public MysteryStoriesCutScenePresenter(
            PresenterParameters parameters,
            StoryCutSceneModel model,
            IStoriesCutSceneAssetsProvider cutSceneAssetsProvider,
            IStreamSoundPlayerProvider soundPlayerProvider) :
            base(parameters)
        {
            _cutSceneModel = model;
            _cutSceneAssetsProvider = cutSceneAssetsProvider;
            _disposeTokenSource = new CancellationTokenSource();
            _soundPlayerProvider = soundPlayerProvider;
            _speechSounds = new Dictionary<int, IStreamSoundPlayer>();
            _emotionSounds = new Dictionary<int, IStreamSoundPlayer>();
            _activeCharacters = new Dictionary<string, string>();
            _loadedCharacters = new Dictionary<string, AbstractNode>();
            _loadedCharacterPlates = new Dictionary<string, AbstractNode>();
            _postponedDisposeNodes = new List<AbstractNode>();
            
            // E.g. AutoSwitchTimeSec 0 gives 20000, and 3 gives 3000.
            var timerTime = _cutSceneModel.AutoSwitchTimeSec <= 0
                ? DefaultAutoSwitchTime
                : _cutSceneModel.AutoSwitchTimeSec * 1000;
            _autoSwitchTimer = new GameTimer(timerTime);
            _previousActiveSpeakerId = string.Empty;
            _currentLineIndex = -1;
            
            // The timer advances lines for the whole life of the presenter; only OnSkipButtonClick
            // detaches it.
            _autoSwitchTimer.Elapsed += SwitchLine;
        }

        /// <summary>
        /// Shows the line at the current index; at the initial -1 that index is out of range, so
        /// SetupNextLine must run first.
        /// </summary>
        public void Show(CancellationToken cancellationToken)
        {
            ShowLine();
        }

        /// <summary>
        /// Needs the background player that GetLineResources creates on its first call.
        /// </summary>
        public void PlayBgSound()
        {
            _soundPlayer.Play(true);
        }

        /// <summary>
        /// Input and the timer are disabled and the previous line's sounds released before
        /// advancing, so a click during loading cannot advance a second time.
        /// </summary>
        public async Task SetupNextLine()
        {
            DisableChange();
            ResetSoundPlayers();
            _currentLineIndex++;

            // Past the last line: stops the background sound and reports an end that was not
            // caused by skipping (false).
            if (_currentLineIndex >= _cutSceneModel.Lines.Length)
            {
                _soundPlayer.Stop();
                CutSceneEnded(false);
                return;
            }

            _currentBackGround = await (_currentLoadingLine ?? GetLineResources(_currentLineIndex));

            if (_disposeTokenSource.IsCancellationRequested)
            {
                return;
            }

            // Starts loading the following line without awaiting it, so the load overlaps the
            // display of the current line.
            PreloadNextResources(_currentLineIndex + 1);
        }

        /// <summary>
        /// Releases the previous line's character once no line from the current one onward uses it.
        /// With lines A, B, A at index 1, A reappears at index 2 and stays loaded. With A, B, C at
        /// index 2, B is not found, so its nodes are released.
        /// </summary>
        public void DisposeUnNeededCharacter()
        {
            var lastLineIndex = _currentLineIndex - 1;

            if (lastLineIndex < 0)
            {
                return;
            }

            // Nodes postponed by earlier calls are retried first.
            TryDisposePostponedNodes();
            var lastCharacter = _cutSceneModel.Lines[lastLineIndex].CharacterId;

            for (var i = _currentLineIndex; i < _cutSceneModel.Lines.Length; i++)
            {
                if (_cutSceneModel.Lines[i].CharacterId == lastCharacter)
                {
                    return;
                }
            }

            DisposeUnNeededNodes(_loadedCharacters, lastCharacter);
            DisposeUnNeededNodes(_loadedCharacterPlates, lastCharacter);
        }

        /// <summary>
        /// A node still in the render loop is queued rather than disposed. Either way it leaves the
        /// dictionary, so it cannot be reused or disposed again from there.
        /// </summary>
        private void DisposeUnNeededNodes(IDictionary<string, AbstractNode> abstractNodes, string nodeId)
        {
            if (!abstractNodes.ContainsKey(nodeId))
            {
                return;
            }

            if (abstractNodes[nodeId].InUpdateRenderLoop)
            {
                _postponedDisposeNodes.Add(abstractNodes[nodeId]);
            }
            else
            {
                abstractNodes[nodeId].Dispose();
            }

            abstractNodes.Remove(nodeId);
        }

        private void TryDisposePostponedNodes()
        {
            if (!_postponedDisposeNodes.Any())
            {
                return;
            }
            
            // ToArray copies the matches, so removing from the list inside the loop does not break
            // the enumeration.
            foreach (var node in _postponedDisposeNodes.Where(node => !node.InUpdateRenderLoop).ToArray())
            {
                node.Dispose();
                _postponedDisposeNodes.Remove(node);
            }
        }

        /// <summary>
        /// Disposes all nodes still held, cancels pending work, stops the timer and disposes every
        /// sound player, including those loaded for lines never shown.
        /// </summary>
        protected override void OnViewDispose()
        {
            foreach (var abstractNode in _loadedCharacterPlates.Values)
            {
                abstractNode?.Dispose();
            }

            foreach (var abstractNode in _loadedCharacters.Values)
            {
                abstractNode?.Dispose();
            }

            foreach (var abstractNode in _postponedDisposeNodes)
            {
                abstractNode?.Dispose();
            }

            View.SceneClicked -= OnSceneClicked;
            // Cancelling lets pending awaits in SetupNextLine, ShowLine and the loaders return
            // without acting on the disposed view.
            _disposeTokenSource.Cancel();
            _autoSwitchTimer.Stop();
            
            _soundPlayer?.Dispose();
            ResetSoundPlayers();

            _speechSounds.Values.DisposeAll();
            _emotionSounds.Values.DisposeAll();

            _speechSounds.Clear();
            _emotionSounds.Clear();

            base.OnViewDispose();
        }
        
        /// <summary>
        /// When lineIndex passes the end, no load starts and PrepareQuestion fires instead, so the
        /// question is prepared while the last line is shown.
        /// </summary>
        private void PreloadNextResources(int lineIndex)
        {
            if (lineIndex < _cutSceneModel.Lines.Length)
            {
                _currentLoadingLine = GetLineResources(lineIndex);
            }
            else
            {
                PrepareQuestion();
                _isQuestionLoaded = true;
            }
        }

        /// <summary>
        /// Advances at once; SetupNextLine detaches this handler until the next line is shown.
        /// </summary>
        private void OnSceneClicked()
        {
            View.Vibrate(VibrateType.Light);
            CutSceneClicked();
            SwitchLine();
        }
        
        /// <summary>
        /// Shared async void entry point for clicks, the timer and speech PlayFinished; it shows
        /// the new line only if the scene neither ended nor was disposed meanwhile.
        /// </summary>
        private async void SwitchLine()
        {
            await SetupNextLine();

            if (!_disposeTokenSource.IsCancellationRequested && _currentLineIndex < _cutSceneModel.Lines.Length)
            {
                ShowLine();
            }
        }
        
        private async void ShowLine()
        {
            var lineModel = _cutSceneModel.Lines[_currentLineIndex];
            var currentCharacter = _cutSceneModel.GetCharacter(lineModel.CharacterId);
            _loadedCharacters.TryGetValue(lineModel.CharacterId, out var charNode);
            _loadedCharacterPlates.TryGetValue(lineModel.CharacterId, out var characterNameNode);

            await View.HidePreviousSpeechBubble(_previousActiveSpeakerId);

            // Returns the character whose custom animation ran on the last line to its default
            // animation; SetCharacterState also clears the flag.
            if (_isPreviousCharacterAnimated)
            {
                SetCharacterState(_isPreviousCharacterAnimated, _previousActiveCharacter, _previousActiveCharacterId);
            }

            TryChangeBackground(_currentBackGround);
            // _currentBackGround was filled by SetupNextLine for this line.
            var setupIsSuccess = await UpdateCharacters(lineModel, charNode, characterNameNode, currentCharacter.IsAnimated);

            if (_disposeTokenSource.Token.IsCancellationRequested)
            {
                return;
            }

            DisposeUnNeededCharacter();

            // A line that shows no bubble (null speaker or removal) does not wait for input; the
            // scene moves straight to the next line.
            if (setupIsSuccess)
            {
                EnableChange();
            }
            else
            {
                SwitchLine();
            }
        }
        
        /// <summary>
        /// Returns true when a speech bubble was shown. A null speaker id fails. Speaker "0"
        /// removes the character from its current speaker id. Otherwise the character is updated in
        /// place, moved from another speaker id, swapped into an occupied id, or newly placed.
        /// </summary>
        private async Task<bool> UpdateCharacters(
            StoryCutSceneLineModel lineModel,
            AbstractNode charNode,
            AbstractNode characterNameNode,
            bool isAnimated)
        {
            if (lineModel.SpeakerId == null)
            {
                Log.Info("Try set character with empty speaker id " + lineModel.CharacterId);
                ResetCurrentLineCharacter();
                return false;
            }

            var characterLastSpeakerId = GetCharacterSpeakerId(lineModel.CharacterId);

            // Speaker id "0" marks a line that removes the character from the scene and never
            // shows text.
            if (lineModel.SpeakerId == "0")
            {
                if (characterLastSpeakerId != string.Empty)
                {
                    await View.RemoveCharacter(characterLastSpeakerId);
                    _activeCharacters.Remove(characterLastSpeakerId);
                }
                else
                {
                    Log.Info("Try delete inactive character " + lineModel.CharacterId);
                }
                
                ResetCurrentLineCharacter();
                return false;
            }
            
            // The speaker id is already held, either by this character or by another.
            if (_activeCharacters.ContainsKey(lineModel.SpeakerId))
            {
                if (_activeCharacters[lineModel.SpeakerId] == lineModel.CharacterId)
                {
                    await View.UpdateCharacter(lineModel.Text, lineModel.SpeakerId, charNode, characterNameNode);
                    TryPlayLineSounds();
                    _previousActiveCharacterId = lineModel.CharacterId;
                    _previousActiveSpeakerId = lineModel.SpeakerId;
                    SetCharacterState(isAnimated, charNode, lineModel.CharacterId, lineModel.CharacterAnimation);
                    return true;
                }
                
                // The character is on screen under a different speaker id and moves into the
                // occupied one; this call passes true, while the same call for a free id below
                // passes false.
                if (characterLastSpeakerId != string.Empty && characterLastSpeakerId != lineModel.SpeakerId)
                {
                    await View.ChangeCharacterSpeakerId(lineModel.Text, lineModel.SpeakerId, characterLastSpeakerId,
                        charNode, characterNameNode, true);

                    TryPlayLineSounds();
                    RemoveActiveCharacter(lineModel.CharacterId);
                    _activeCharacters[lineModel.SpeakerId] = lineModel.CharacterId;
                    _previousActiveCharacterId = lineModel.CharacterId;
                    _previousActiveSpeakerId = lineModel.SpeakerId;
                    SetCharacterState(isAnimated, charNode, lineModel.CharacterId, lineModel.CharacterAnimation);
                    return true;
                }
                // Another character holds this speaker id and this character is not on screen: the
                // view swaps them and the map entry is overwritten, so the previous holder no
                // longer maps to any id.
                SetCharacterState(isAnimated, charNode, lineModel.CharacterId, lineModel.CharacterAnimation);
                await View.ChangeCharacter(lineModel.Text, lineModel.SpeakerId, charNode, characterNameNode);
                TryPlayLineSounds();
                _activeCharacters[lineModel.SpeakerId] = lineModel.CharacterId;
                _previousActiveCharacterId = lineModel.CharacterId;
                _previousActiveSpeakerId = lineModel.SpeakerId;
                return true;
            }
            
            // The speaker id is free but the character stands under another id, so it moves; Add
            // cannot throw because the key was checked absent above.
            if (characterLastSpeakerId != string.Empty && characterLastSpeakerId != lineModel.SpeakerId)
            {
                await View.ChangeCharacterSpeakerId(lineModel.Text, lineModel.SpeakerId, characterLastSpeakerId,
                    charNode, characterNameNode, false);

                TryPlayLineSounds();
                RemoveActiveCharacter(lineModel.CharacterId);
                _activeCharacters.Add(lineModel.SpeakerId, lineModel.CharacterId);
                _previousActiveCharacterId = lineModel.CharacterId;
                _previousActiveSpeakerId = lineModel.SpeakerId;
                SetCharacterState(isAnimated, charNode, lineModel.CharacterId, lineModel.CharacterAnimation);
                return true;
            }
            // Neither the speaker id nor the character is active, so the character is placed
            // fresh.
            SetCharacterState(isAnimated, charNode, lineModel.CharacterId, lineModel.CharacterAnimation);
            await View.SetCharacter(lineModel.Text, lineModel.SpeakerId, charNode, characterNameNode);
            TryPlayLineSounds();
            _activeCharacters.Add(lineModel.SpeakerId, lineModel.CharacterId);
            _previousActiveCharacterId = lineModel.CharacterId;
            _previousActiveSpeakerId = lineModel.SpeakerId;
            return true;
        }

        /// <summary>
        /// Only StoryCharacterAnimation nodes of animated characters change. With an animation
        /// name, the flag records SetAnimation's result so the next ShowLine resets that node.
        /// Without a name, the default animation is set. Every other path clears the flag.
        /// </summary>
        private void SetCharacterState(bool isAnimated, AbstractNode character, string characterId, string animation = null)
        {
            if (isAnimated)
            {
                if (character is StoryCharacterAnimation characterAnimation)
                {
                    var customizations = _cutSceneModel.GetCharacterCustomizations(characterId);
            
                    if (animation != null)
                    {
                        Log.Info("Setting animation for character " + characterId);
                        _previousActiveCharacter = characterAnimation;
                        _isPreviousCharacterAnimated = characterAnimation.SetAnimation(animation, customizations);
                        return;
                    }
                    else
                    {
                        characterAnimation.SetDefaultAnimation(customizations);
                    }
                }
            }

            _isPreviousCharacterAnimated = false;
        }

        /// <summary>
        /// Used when a line shows no bubble, so the next ShowLine passes an empty id to
        /// HidePreviousSpeechBubble.
        /// </summary>
        private void ResetCurrentLineCharacter()
        {
            _previousActiveCharacterId = string.Empty;
            _previousActiveSpeakerId = string.Empty;
            _isPreviousCharacterAnimated = false;
        }

        private void ResetSoundPlayers()
        {          
            // PlayFinished is detached first so this player can no longer call SwitchLine once the
            // line has changed.
            if (_speechSoundPlayer != null)
            {
                _speechSoundPlayer.PlayFinished -= SwitchLine;
                _speechSoundPlayer.Stop();
                _speechSoundPlayer.Dispose();
                _speechSoundPlayer = null;
            }

            if (_emotionSoundPlayer != null)
            {
                _emotionSoundPlayer.Stop();
                _emotionSoundPlayer.Dispose();
                _emotionSoundPlayer = null;
            }

            _speechSoundActive = false;
        }

        private void TryChangeBackground(AbstractNode background)
        {
            if (_currentLineIndex > 0)
            {
                if (IsBackGroundChanged(_currentLineIndex))
                {
                    if (_previousBgIndex == 0)
                    {
                        View.ChangeBgToRight(background, _disposeTokenSource.Token);
                        _previousBgIndex = 1;
                    }
                    else
                    {
                        View.ChangeBgToLeft(background, _disposeTokenSource.Token);
                        _previousBgIndex = 0;
                    }
                }
            }
            else
            {
                View.SetBgToLeft(background);
                _previousBgIndex = 0;
            }
        }

        /// <summary>
        /// Searches values one by one; returns string.Empty when the character holds no speaker id,
        /// and callers compare against that.
        /// </summary>
        private string GetCharacterSpeakerId(string characterId)
        {
            foreach (var keyValuePair in _activeCharacters)
            {
                if (keyValuePair.Value == characterId)
                {
                    return keyValuePair.Key;
                }
            }

            return string.Empty;
        }

        private void RemoveActiveCharacter(string characterId)
        {
            // The return right after Remove means the enumerator is never advanced after the
            // dictionary changes.
            foreach (var pair in _activeCharacters)
            {
                if (pair.Value == characterId)
                {
                    _activeCharacters.Remove(pair.Key);
                    return;
                }
            }
        }

        /// <summary>
        /// The current line's sounds are taken out of the maps, so the fields own them and
        /// ResetSoundPlayers disposes them. A speech sound is played and hooked to SwitchLine only
        /// when it is a StreamSoundPlayer; any other speech player is held and disposed unplayed.
        /// </summary>
        private void TryPlayLineSounds()
        {
            if (_speechSounds.Any() && _speechSounds.TryGetValue(_currentLineIndex, out _speechSoundPlayer))
            {
                _speechSounds.Remove(_currentLineIndex);

                if (_speechSoundPlayer is StreamSoundPlayer)
                {
                    _speechSoundPlayer.PlayFinished += SwitchLine;
                    _speechSoundPlayer.Play(false);
                    _speechSoundActive = true;
                }
            }

            if (_emotionSounds.Any() && _emotionSounds.TryGetValue(_currentLineIndex, out _emotionSoundPlayer))
            {
                _emotionSounds.Remove(_currentLineIndex);
                _emotionSoundPlayer.Play(false);
            }
        }

        private async Task<AbstractNode> GetLineResources(int lineIndex)
        {
            var line = _cutSceneModel.Lines[lineIndex];

            if (_soundPlayer == null)
            {
                _soundPlayer = await _soundPlayerProvider.GetPlayer(_cutSceneModel.BgSoundUrl, _disposeTokenSource.Token);

                if (_disposeTokenSource.IsCancellationRequested)
                {
                    return null;
                }
            }

            var characterLoadTask = LoadCharacter(line.CharacterId);
            var lineSoundLoadTask = LoadLineSounds(line.SpeechSoundUrl, line.EmotionSoundUrl, lineIndex);

            if (_currentBackGround == null || IsBackGroundChanged(lineIndex))
            {
                var backgroundLoadTask =
                    _cutSceneAssetsProvider.GetImage(line.BackgroundImageUrl, _disposeTokenSource.Token);
                await Task.WhenAll(characterLoadTask, lineSoundLoadTask, backgroundLoadTask);
                return backgroundLoadTask.Result;
            }
            
            await Task.WhenAll(characterLoadTask, lineSoundLoadTask);
            return _currentBackGround;
        }

        /// <summary>
        /// Null URLs are skipped; players are stored by line index for TryPlayLineSounds, and Add
        /// throws if the same index is loaded twice.
        /// </summary>
        private async Task LoadLineSounds(string speechSoundUrl, string emotionSoundUrl, int lineIndex)
        {
            if (speechSoundUrl != null)
            {
                var loadedSpeechSound = await _soundPlayerProvider.GetPlayer(speechSoundUrl, _disposeTokenSource.Token);
                _speechSounds.Add(lineIndex, loadedSpeechSound);
            }

            if (emotionSoundUrl != null)
            {
                var loadedEmotionSound = await _soundPlayerProvider.GetPlayer(emotionSoundUrl, _disposeTokenSource.Token);
                _emotionSounds.Add(lineIndex, loadedEmotionSound);
            }
        }

        /// <summary>
        /// Skips ids whose character and plate are both loaded. Both nodes are stored only when
        /// both loaded without cancellation. On cancellation both results are disposed, and a
        /// missing plate disposes the character node.
        /// </summary>
        private async Task LoadCharacter(string id)
        {
            if (_loadedCharacters.ContainsKey(id) && _loadedCharacterPlates.ContainsKey(id))
            {
                return;
            }
            
            var characterModel = _cutSceneModel.GetCharacter(id);
            var characterTask = _cutSceneAssetsProvider.GetCharacter(
                characterModel,
                _disposeTokenSource.Token);
            var characterNameImageTask =
                _cutSceneAssetsProvider.GetImage(characterModel.NamePlateImageUrl, _disposeTokenSource.Token);

            await Task.WhenAll(characterTask, characterNameImageTask);

            if (_disposeTokenSource.Token.IsCancellationRequested ||
                !characterTask.IsCompleted ||
                !characterNameImageTask.IsCompleted)
            {
                characterTask.Result?.Dispose();
                characterNameImageTask.Result?.Dispose();
                return;
            }

            var characterNode = characterTask.Result;
           
            if (characterNode == null)
            {
                return;
            }

            var characterNameNode = characterNameImageTask.Result;
            
            if (characterNameNode == null)
            {
                characterNode.Dispose();
                return;
            }

            _loadedCharacters.Add(id, characterNode);
            _loadedCharacterPlates.Add(id, characterNameNode);
        }

        /// <summary>
        /// Re-arms input for the shown line; the timer restarts from zero only when no speech sound
        /// will advance the line.
        /// </summary>
        private void EnableChange()
        {
            ChangeSkipButton(true);
            View.SceneClicked += OnSceneClicked;
            
            if (!_speechSoundActive)
            {
                _autoSwitchTimer.Reset();
                _autoSwitchTimer.Start();
            }
        }

        private void DisableChange()
        {
            ChangeSkipButton(false);
            View.SceneClicked -= OnSceneClicked;
            _autoSwitchTimer.Stop();
        }
        
        /// <summary>
        /// Compares with the previous line, so lineIndex must be at least 1.
        /// </summary>
        private bool IsBackGroundChanged(int lineIndex)
        {
            return _cutSceneModel.Lines[lineIndex - 1].BackgroundImageUrl !=
                _cutSceneModel.Lines[lineIndex].BackgroundImageUrl;
        }
        
        /// <summary>
        /// Scenes that cannot be skipped never show the skip button or subscribe to it.
        /// </summary>
        private void ChangeSkipButton(bool isActive)
        {
            if (!_cutSceneModel.IsCanBeSkipped)
            {
                return;
            }

            if (isActive)
            {
                View.ShowSkipButton(true);
                View.SkipButtonClicked += OnSkipButtonClick;
            }
            else
            {
                View.SkipButtonClicked -= OnSkipButtonClick;
                View.ShowSkipButton(false);
            }
        }
        
        /// <summary>
        /// Detaches the timer permanently and prepares the question if preloading never reached the
        /// end. It then stops all sound and reports a skipped end (true).
        /// </summary>
        private void OnSkipButtonClick()
        {
            _autoSwitchTimer.Elapsed -= SwitchLine;
            View.Vibrate(VibrateType.Light);

            if (!_isQuestionLoaded)
            {
                PrepareQuestion();
            }

            DisableChange();
            ResetSoundPlayers();
            _soundPlayer.Stop();
            CutSceneEnded(true);
        }
    }
}
