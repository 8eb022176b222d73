/*
 * Cancel sets IsCancelled before raising Cancelled, so handlers see the flag already set; each
 * call raises the event again.
 */
using System;

namespace ArtEngine.Core.ArtEngine.Implementation
{
    public class CancellationContextDto
    {
        public bool IsCancelled;
        public event Action Cancelled;

        public void Cancel()
        {
            IsCancelled = true;
            Cancelled?.Invoke();
        }
    }
}
