/*
 * Keeps presentation roots in a thread-safe dictionary keyed by presentation id, with set, get and
 * remove operations. Setting under an existing id replaces that entry and logs an error first if
 * it has not completed. An error is also logged once five or more entries are held, since an entry
 * stays until RemoveFeature is called for its id.
 */
using System.Collections.Concurrent;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansMascot.Character.Root
{
    internal class ClansMascotFeatureStorage : IClansMascotFeatureStorage
    {
        /// <summary>
        /// The check uses &gt;=, so storing the fifth entry already logs the warning.
        /// </summary>
        private const int MaxPresentationToWarn = 5;

        private readonly ConcurrentDictionary<string, PresentationRoot> _features =
            new ConcurrentDictionary<string, PresentationRoot>();


        public void SetFeature(string presentationId, PresentationRoot feature)
        {
            WarnIfAlreadyExist(presentationId);

            // Assignment overwrites any existing entry under this id; the earlier root is only
            // reported, not completed or disposed here.
            _features[presentationId] = feature;

            WarnIfLotOfPresentation();
        }


        private void WarnIfLotOfPresentation()
        {
            if (_features.Count >= MaxPresentationToWarn) {
                Log.Error($"Mascot presentation count={_features.Count}. Looks like memory leak, check code!");
            }
        }


        private void WarnIfAlreadyExist(string presentationId)
        {
            // A completed entry under the same id is replaced without a log; only a still-running
            // one is reported.
            if (_features.TryGetValue(presentationId, out var storedFeature)) {
                if (!storedFeature.Completed) {
                    var msg = $"Mascot presentation root with same ID:{presentationId} is running! Dispose it first!";
                    Log.Error(msg);
                }
            }
        }


        public PresentationRoot GetFeature(string presentationId)
        {
            // An unknown id yields null rather than an exception.
            return _features.TryGetValue(presentationId, out var feature) ? feature : null;
        }

        public void RemoveFeature(string presentationId)
        {
            // Removing an id that is absent does nothing.
            _features.TryRemove(presentationId, out _);
        }

        #region Constants

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotFeatureStorage));

        #endregion
    }
}
