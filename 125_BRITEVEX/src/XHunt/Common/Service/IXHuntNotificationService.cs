/*
 * Raises chase progress updates as events, and implementers must also support disposal.
 */
using System;
using BRITEVEX.XHunt.Common.Service.Dto;

namespace BRITEVEX.XHunt.Common.Service
{
    public interface IXHuntNotificationService : IDisposable
    {
        event Action<XHuntChaseProgressDto> ProgressUpdated;
    }
}
