/*
 * Sends one frame update to every registered listener, each stored under a unique string key. The
 * first registration for a key wins, and a later one with the same key is only logged and ignored.
 * Clear removes all listeners, after which FireUpdateFrame does nothing until new ones register.
 */
using System.Collections.Generic;
using BRITEVEX.LevelMap.MapPopup.Helper.FramePulse;
using XLog;

namespace BRITEVEX.LevelMap.MapPopup.Helper.FramePulse
{
    public class LevelMapPopupUpdateFrameEventManager
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LevelMapPopupUpdateFrameEventManager));

        private readonly Dictionary<string, ILevelMapPopupUpdateFrameListener> _updateFrameListenersMap;

        public LevelMapPopupUpdateFrameEventManager()
        {
            _updateFrameListenersMap = new Dictionary<string, ILevelMapPopupUpdateFrameListener>();
        }

        public void FireUpdateFrame(int elapsedTime)
        {
            // A listener that registers another listener or calls Clear from inside
            // PopupUpdateFrame changes the dictionary during this loop, which makes the
            // enumeration throw.
            foreach (var listener in _updateFrameListenersMap.Values)
            {
                listener.PopupUpdateFrame(elapsedTime);
            }
        }

        public void RegisterListener(string key, ILevelMapPopupUpdateFrameListener listener)
        {
            if (_updateFrameListenersMap.ContainsKey(key))
            {
                Log.Warn("Attempt to register listener by existing key.");
                return;
            }

            _updateFrameListenersMap.Add(key, listener); 
        }

        public void Clear()
        {
            _updateFrameListenersMap.Clear();
        }
    }
}
