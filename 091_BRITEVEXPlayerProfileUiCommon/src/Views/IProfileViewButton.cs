using System;

namespace BRITEVEX.PlayerProfile.UiCommon.Views
{
    /// <summary>
    /// T is covariant, so a button raising a derived type also counts as one raising its base type.
    /// </summary>
    public interface IProfileViewButton<out T>
    {
        event Action<T> ButtonClicked;
    }
}
