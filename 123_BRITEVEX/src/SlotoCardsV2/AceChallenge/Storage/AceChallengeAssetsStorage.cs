/*
 * Holds the downloaded Ace challenge background and spin-holder streams per album id, in two
 * dictionaries. Each stream gets AddReference when saved, and is released and disposed when it is
 * replaced or when Clear runs.
 */
using System.Collections.Generic;
using System.IO;
using Monosyne.Utils;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Storage
{
    public class AceChallengeAssetsStorage : IAceChallengeAssetsStorageMutable
    {
        private Dictionary<int, Stream> _backgrounds = new Dictionary<int, Stream>();
        private Dictionary<int, Stream> _spinHolders = new Dictionary<int, Stream>();
        
        public bool HaveAssets(int albumId)
        {
            // True only when both images are stored; an album with just one of them counts as
            // missing.
            return _backgrounds.ContainsKey(albumId) && _spinHolders.ContainsKey(albumId);
        }

        public Stream GetBackgroundImage(int albumId)
        {
            if (_backgrounds.ContainsKey(albumId))
            {
                return _backgrounds[albumId];
            }

            return null;
        }

        public Stream GetSpinHolder(int albumId)
        {
            if (_spinHolders.ContainsKey(albumId))
            {
                return _spinHolders[albumId];
            }
            return null;
        }

        /// <summary>
        /// Saving again for the same album replaces the entry, releasing and disposing the stream it held.
        /// </summary>
        public void SaveBackground(int albumId, Stream bg)
        {
            Stream old;
            if (_backgrounds.TryGetValue(albumId, out old))
            {
                // Saving the stream that is already stored returns early. Otherwise it would be
                // released and disposed and then stored again in that state.
                if (old == bg) return;
                old.Release();
                old.Dispose();
            }
            bg.AddReference();
            _backgrounds[albumId] = bg;
        }

        /// <summary>
        /// Follows the same replace rules as SaveBackground, applied to the spin-holder entries.
        /// </summary>
        public void SaveSpinHolder(int albumId, Stream holder)
        {
            Stream old;
            if (_spinHolders.TryGetValue(albumId, out old))
            {
                if (old == holder) return;
                old.Release();
                old.Dispose();
            }
            holder.AddReference();
            _spinHolders[albumId] = holder;
        }

        public void Clear()
        {
            // Every stream is released and disposed before the dictionaries are emptied, so
            // streams handed out earlier by the getters are disposed as well.
            foreach (var bg in _backgrounds)
            {
                bg.Value.Release();
                bg.Value.Dispose();
            }
            foreach (var holder in _spinHolders)
            {
                holder.Value.Release();
                holder.Value.Dispose();
            }
            _spinHolders.Clear();
            _backgrounds.Clear();
        }
    }
}
