/*
 * Declares a disposable tooltip that callers switch on and off.
 */
using System;

namespace BRITEVEX.CasinoGuard.Tooltips.View
{
    public interface ICasinoGuardTooltip : IDisposable
    {
        void Enable();
        
        void Disable();
    }
}
