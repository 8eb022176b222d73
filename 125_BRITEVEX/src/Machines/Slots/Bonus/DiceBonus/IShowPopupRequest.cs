/*
 * Disposable popup request with a popup type, keyed values with presence checks, and a finalizer
 * that can be attached.
 */
using System;

namespace BRITEVEX.Machines.Slots.Bonus.DiceBonus
{
    public interface IShowPopupRequest : IDisposable
    {
        string GetPopupType();
        object GetValueByKey(string key);
        bool HasKey(string key);
        void SetFinalizer(IDisposable finalizer);
    }
}
