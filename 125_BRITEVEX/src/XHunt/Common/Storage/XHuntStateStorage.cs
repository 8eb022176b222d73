/*
 * Holds the arena layout config and one full chase state per chase id, in memory and with no
 * locking.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using SF.Common.View.ParallaxLayout.Data;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Common.Storage
{
    internal class XHuntStateStorage: IXHuntStateStorage, IXHuntStateStorageMutable
    {
        private readonly Dictionary<string, XHuntChaseState> _xHuntStateMap;

        public XHuntStateStorage()
        {
            _xHuntStateMap      = new Dictionary<string, XHuntChaseState>();
        }

        /// <summary>
        /// The config stays null until SetArenaLayoutConfig runs. The loading interactor calls it
        /// after building the config from the layout asset.
        /// </summary>
        public ParallaxLayoutConfig ArenaLayoutConfig { get; private set; }

        public void SetArenaLayoutConfig(ParallaxLayoutConfig layoutConfig)
        {
            ArenaLayoutConfig = layoutConfig;
        }

        public XHuntChaseState GetChaseState(string chaseId)
        {
            // An unknown id returns the default value instead of throwing. SetChaseState
            // overwrites any earlier state stored for the same id.
            _xHuntStateMap.TryGetValue(chaseId, out var state);
            return state;
        }

        public bool HasChaseState(string chaseId)
        {
            return _xHuntStateMap.ContainsKey(chaseId);
        }

        public void SetChaseState(string chaseId, XHuntChaseState state)
        {
            _xHuntStateMap[chaseId] = state;
        }
    }
}
