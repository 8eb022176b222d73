/*
 * Queue-style store for chase progress DTOs: enqueue one, dequeue one, or read the pending ones as
 * an enumerable.
 */
using BRITEVEX.XHunt.Common.Service.Dto;
using System.Collections.Generic;

namespace BRITEVEX.XHunt.RewardNotification.Common.Storage
{
public interface IXHuntProgressStorage
{
IEnumerable<XHuntChaseProgressDto> PendingProgress { get; }

void EnqueueProgress(XHuntChaseProgressDto progressDto);

XHuntChaseProgressDto DequeueProgress();
}
}
