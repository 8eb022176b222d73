/*
 * Writable brief chase storage that also exposes async semaphores keyed by string, which callers
 * can use to limit concurrent work per key.
 */
using System.Collections.Generic;
using Nito.AsyncEx;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Common.Storage
{
    public interface IXHuntChaseStateBriefStorageMutable : IXHuntChaseStateBriefStorage
    {
        Dictionary<string, AsyncSemaphore> Semaphores { get; }
        void SetChaseDto(string chaseId, XHuntChaseStateBrief dto);
    }
}
