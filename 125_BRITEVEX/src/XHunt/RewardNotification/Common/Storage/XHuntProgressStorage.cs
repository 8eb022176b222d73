/*
 * Keeps chase progress items in arrival order as a first-in, first-out queue backed by a list:
 * EnqueueProgress appends to the end and DequeueProgress takes from the front.
 */
using System.Collections.Generic;
using System.Linq;
using SF.Common;
using BRITEVEX.XHunt.Common.Service.Command;
using BRITEVEX.XHunt.Common.Service.Dto;

namespace BRITEVEX.XHunt.RewardNotification.Common.Storage
{
    public class XHuntProgressStorage : IXHuntProgressStorage
    {
        private readonly List<XHuntChaseProgressDto> _chaseProgress;

        public XHuntProgressStorage()
        {
            _chaseProgress = new List<XHuntChaseProgressDto>();
        }

        public IEnumerable<XHuntChaseProgressDto> PendingProgress => _chaseProgress;
        /// <summary>
        /// Throws when nothing is pending, because First() fails on an empty list, so callers
        /// should check PendingProgress before calling this.
        /// </summary>
        public XHuntChaseProgressDto DequeueProgress()
        {
            var first = _chaseProgress.First();
            _chaseProgress.Remove(first);
            return first;
        }

        public void EnqueueProgress(XHuntChaseProgressDto progressDto)
        {
            _chaseProgress.Add(progressDto);
        }
    }
}
