/*
 * Moves the wall popup up while the soft keyboard is open. The keyboard is closed when the touch
 * hook is canceled, when the game pauses, or when the view requests it. Keyboard height in pixels
 * is converted to design units with a scale fixed at construction. Each time a keyboard appears, a
 * touch hook is installed that ignores the view's base node, plus the sticker panel and paste
 * button while they are open. Initialize must be called before any of this happens, and Dispose
 * removes every subscription it made.
 */
using System;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Wall.Main.UI.Contract;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Src.Utils;
using SF.Common.Screen;
using XLog;
using System.Threading;
using System.Collections.Generic;

namespace BRITEVEX.Wall.Main.UI
{
    public class WallKeyboardViewComponent : IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("WallKeyboardViewComponent");
        /// <summary>
        /// The Y position of the view when no keyboard is shown; every keyboard offset is
        /// subtracted from it.
        /// </summary>
        private const float ViewPositionWithoutKeyboard = 0.0f;

        public event Action KeyboardClosed = () => {};
    
        private readonly TouchHook _touchHook;
        private readonly float _scaleMultiplier;
        private readonly Game _game;
        private IWallMainPopup _view;
        private Monosyne.Input.ISoftInput _softInput;
        /// <summary>
        /// Stays CancellationToken.None, which never reports cancellation, until Initialize
        /// supplies a real token.
        /// </summary>
        private CancellationToken _stopToken = CancellationToken.None;

        public WallKeyboardViewComponent(
            TouchHook.Factory touchHookFactory,
            ScreenSettings screenSettings,
            Game game)

        {
            _game = game;
            _touchHook = touchHookFactory("WallKeyboardViewComponent", null, Array.Empty<AbstractNode>());
            _scaleMultiplier = CalcKeyboardScale(screenSettings);
        }

        /// <summary>
        /// Computes the ratio of landscape design height to actual resolution height, e.g. 1080 /
        /// 2160 gives 0.5. A non-positive resolution height is treated as 1, and a non-positive
        /// ratio falls back to 1.
        /// </summary>
        private float CalcKeyboardScale(ScreenSettings screenSettings)
        {
            var defaultSize = screenSettings.LandscapeSize.Height;
            var scaledSize = screenSettings.ResolutionHeight > 0 ? screenSettings.ResolutionHeight : 1;//avoid divide by zero
            var scale = (float)defaultSize / scaledSize;

            return scale > 0 ? scale : 1.0f;
        }

        public void Initialize(IWallMainPopup view, CancellationToken stopToken)
        {
            // Only the first call takes effect; later calls with another view or token are
            // ignored.
            if (_view != null) return;
            _view = view;
            _stopToken = stopToken;
            _softInput = _view.SoftInput;
            _view.KeyboardHookIgnoredUpdated += OnIgnoredUpdated;
            _view.ForceCloseKeyboard += OnForceCloseKeyboard;
            _touchHook.Canceled += OnTouchCanceled;
            _softInput.KeyboardHeightChanged += OnKeyboardHeightChanged;
            _softInput.InputClosed += OnKeyboardClosedEvent;
            _game.Paused += OnGamePaused;
        }

        private void OnKeyboardClosedEvent()
        {
            Guard.EnsureThread(Guard.ThreadType.MainThread);
            KeyboardClosed();
        }

        private void OnForceCloseKeyboard()
        {
            if (!_softInput.IsOpened) return;
            // Does nothing when the keyboard is closed; otherwise the touch hook is removed before
            // the keyboard is hidden.
            _touchHook.Remove();
            CloseKeyboard();
        }

        private void OnIgnoredUpdated()
        {
            if (_stopToken.IsCancellationRequested)
            {
                Log.Error("Method OnIgnoredUpdated called, but _stopToken.IsCancellationRequested. return.");
                return;
            }

            if (!_softInput.IsOpened) return;
            // Rebuilds the hook from scratch so the ignore list matches the current sticker and
            // paste button state.
            _touchHook.Remove();
            _touchHook.Add(GetKeyboardHookIgnoredObjects());
        }

        private void OnTouchCanceled()
        {
            CloseKeyboard();
        }
    
        private void OnGamePaused() => CloseKeyboard();

        private void OnKeyboardHeightChanged(int keyboardHeight)
        {
            if (_stopToken.IsCancellationRequested)
            {
                Log.Error("Method OnKeyboardHeightChanged called, but _stopToken.IsCancellationRequested. return.");
                return;
            }

            Guard.EnsureThread(Guard.ThreadType.MainThread);
            // Using the example scale of 0.5, a 300-pixel keyboard shifts the view by -150 units.
            // A height of 0 restores the position to 0.
            _view.PositionY = ViewPositionWithoutKeyboard - (int) (keyboardHeight * _scaleMultiplier);
            // Only a visible keyboard installs the hook; a height of zero just resets the
            // position.
            if (keyboardHeight > 0)
            {
                _touchHook.Add(GetKeyboardHookIgnoredObjects());
            }
        }

        private void CloseKeyboard()
        {
            _softInput.Hide();
        }

        private AbstractNode[] GetKeyboardHookIgnoredObjects()
        {
            // The base ignore node is always included; the sticker and paste nodes are added only
            // while those parts of the view are open.
            var objects = new List<AbstractNode>();
            objects.Add(_view.KeyboardHookBaseIgnore);
            if (_view.IsStickersOpened) objects.Add(_view.KeyboardHookStickerIgnore);
            if (_view.IsPasteButtonOpened) objects.Add(_view.KeyboardHookPasteButtonIgnore);
            return objects.ToArray();
        }

        public void Dispose()
        {
            // The null checks let Dispose run before Initialize or more than once. Removing the
            // Paused handler when it was never added has no effect.
            if (_softInput != null)
            {
                _softInput.KeyboardHeightChanged -= OnKeyboardHeightChanged;
                _softInput.InputClosed -= OnKeyboardClosedEvent;
                _softInput = null;
            }

            if (_touchHook != null)
            {
                _touchHook.Canceled -= OnTouchCanceled;
                _touchHook.Dispose();
            }
            _game.Paused -= OnGamePaused;
            if (_view != null)
            {
                _view.KeyboardHookIgnoredUpdated -= OnIgnoredUpdated;
                _view.ForceCloseKeyboard -= OnForceCloseKeyboard;
                _view = null;
            }
        }
    }
}
