/*
 * Picks the payment page skin to show: the highest-Priority skin whose CanShow returns true,
 * unless a skin has been locked. LockSkin stores that choice in a PaymentPageCurrentSkin handle,
 * and disposing the handle clears it, so Current goes back to choosing afresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.PaymentPageFacelift.View
{
    public class PaymentPageCurrentSkin : IDisposable
    {
        private IPaymentPageSkin _skin;

        public PaymentPageCurrentSkin(IPaymentPageSkin skin)
        {
            _skin = skin;
        }

        public IPaymentPageSkin Skin { get { return _skin; } }

        public bool IsAlive()
        {
            return _skin != null;
        }

        public void Dispose()
        {
            _skin = null;
        }
    }

    public class PaymentPageSkinProvider : IPaymentPageSkinProvider
    {
        private readonly IEnumerable<IPaymentPageSkin> _skins;
        private PaymentPageCurrentSkin _currentSkin;

        public PaymentPageSkinProvider(IEnumerable<IPaymentPageSkin> skins)
        {
            _skins = skins;
        }

        public IPaymentPageSkin Current
        {
            get
            {
                if (_currentSkin != null && _currentSkin.IsAlive())
                {
                    return _currentSkin.Skin;
                }
                // OrderByDescending is stable, so among equal priorities the first skin in
                // enumeration order wins; First throws InvalidOperationException when no skin can
                // show.
                return _skins.Where(p => p.CanShow()).OrderByDescending(p => p.Priority).First();
            }
        }

        /// <summary>
        /// CanShow is checked again at lock time, and the new handle replaces any earlier one held
        /// by the provider.
        /// </summary>
        public PaymentPageCurrentSkin LockSkin()
        {
            var current = _skins.Where(p => p.CanShow()).OrderByDescending(p => p.Priority).First();
            _currentSkin = new PaymentPageCurrentSkin(current);

            return _currentSkin;
        }
    }
}
