/*
 * Contract for a pin tooltip that can be switched on, switched off and disposed.
 */
using System;

namespace BRITEVEX.Pachinko.API.Tooltip
{
    public interface IPachinkoPinTooltip : IDisposable
    {
        void Enable();

        void Disable();
    }
}
