/*
 * Disposable chips control with an update animation for an int duration, an init animation built
 * asynchronously, and a DataUpdated event that passes the control itself, so one handler can serve
 * many controls.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3.Actions;
using BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Configs;

namespace BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Controls
{
    public interface IChipsControl : IDisposable
    {
        AbstractIntervalAction GetUpdateAnimation(int duration);
        Task<AbstractIntervalAction> GetInitAnimation();
        event Action<IChipsControl> DataUpdated;
    }
}
