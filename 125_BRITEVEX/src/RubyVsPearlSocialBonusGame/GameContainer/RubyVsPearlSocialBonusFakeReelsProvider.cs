/*
 * Builds four fake reel strips from sparse position-to-icon maps, filling gaps with "EMPTY", and
 * selects one of them by level index. Each of 40 reels gets a random start offset into the
 * selected strip. An icon is read at the shared pointer plus the row position plus the reel's
 * offset, wrapping past the end. UpdateMapPointer advances the shared pointer by 8 per step.
 * InitReelsMap must run before UpdateCurrentFakeReelsMap, and that must run before any lookup.
 */
using System;
using System.Collections.Generic;

namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer
{
    public class RubyVsPearlSocialBonusFakeReelsProvider
    {
        private string[] _fakeReels;

        private readonly Random _rnd = new Random();

        private int _fakeReelsMapPointer;

        private Dictionary<int, string[]> _levelToIconsMap;

        /// <summary>
        /// Starting at -1 makes the first UpdateCurrentFakeReelsMap call always select a strip.
        /// </summary>
        private int _currentFakeReelsId = -1;

        private readonly int[] _mapPointerOffsets = new int[40];

        public void InitReelsMap()
        {
            _levelToIconsMap = new Dictionary<int, string[]>();
            _levelToIconsMap.Add(0, InitReelStrip(RubyVsPearlSocialBonusGameConstants.Map1, 47));
            _levelToIconsMap.Add(1, InitReelStrip(RubyVsPearlSocialBonusGameConstants.Map2, 104));
            _levelToIconsMap.Add(2, InitReelStrip(RubyVsPearlSocialBonusGameConstants.Map3, 103));
            _levelToIconsMap.Add(3, InitReelStrip(RubyVsPearlSocialBonusGameConstants.Map4, 78));
        }

        /// <summary>
        /// Re-selecting the current index keeps the pointer and offsets. A new index resets the
        /// pointer to 0 and redraws every reel's offset in [0, strip length).
        /// </summary>
        public void UpdateCurrentFakeReelsMap(int index)
        {
            if (_currentFakeReelsId != index)
            {
                _fakeReels = _levelToIconsMap[index];                
                _fakeReelsMapPointer = 0;
                _currentFakeReelsId = index;
                for (var i = 0; i < _mapPointerOffsets.Length; i++)
                {
                    _mapPointerOffsets[i] = _rnd.Next(_fakeReels.Length);
                }
            }
        }

        /// <summary>
        /// Each sum wraps at most once, so the position must be below the strip length. For
        /// example, with length 47, pointer 40, position 5 and offset 10: the base index is 45, and
        /// 45 + 10 = 55 is at least 47, so the offset becomes -37 and the icon is read at index 8.
        /// </summary>
        public string GetIconIdFromMappingByReelPosition(int currentReelPosition, int currentReel)
        {
            var initialIndex = _fakeReelsMapPointer + currentReelPosition >= _fakeReels.Length
                ? _fakeReelsMapPointer + currentReelPosition - _fakeReels.Length
                : _fakeReelsMapPointer + currentReelPosition;
            var indexOffset = _mapPointerOffsets[currentReel];
            indexOffset = initialIndex + indexOffset >= _fakeReels.Length
                ? indexOffset - _fakeReels.Length
                : indexOffset;
            return _fakeReels[initialIndex + indexOffset];
        }

        /// <summary>
        /// With length 47 and pointer 40, diff is 7, so the pointer becomes 40 + 8 - 47 = 1. A diff
        /// of exactly 8 also wraps, so pointer 39 becomes 0 rather than 47.
        /// </summary>
        public void UpdateMapPointer()
        {

            var diff = _fakeReels.Length - _fakeReelsMapPointer;
            _fakeReelsMapPointer = diff <= 8 ? _fakeReelsMapPointer + 8 - _fakeReels.Length : _fakeReelsMapPointer + 8;
        }

        /// <summary>
        /// The method fills a strip of count entries, taking the map's icon at each position
        /// present and "EMPTY" elsewhere.
        /// </summary>
        private static string[] InitReelStrip(IReadOnlyDictionary<int, string> posToIcon, int count)
        {
            var result = new string[count];
            for (var i = 0; i < count; i++)
            {
                result[i] = posToIcon.ContainsKey(i) ? posToIcon[i] : "EMPTY";
            }
            return result;
        }
    }
}
