/*
 * Collects the disposables handed to it through Add.
 */
using System;

namespace BRITEVEX.XHunt.Common.Storage
{
    public interface IXHuntDisposableStorage
    {
        void Add(IDisposable disposable);
    }
}
