/*
 * Message listener restricted to DTO classes; Subscribe hands back an IDisposable handle.
 */
namespace BRITEVEX.CasinoGuard.Service.Messaging
{
    using System;
    using SF.Common.Dto;

    public interface ICasinoGuardMessageListener<T> where T: class, IDto
    {
        IDisposable Subscribe(Action<T> subscription);
        void ClearSaved();
    }
}
