/*
 * Runs an exec as a timed action: a subclass builds an interval action asynchronously, and that
 * action is started through a QuickActionActivator driven by the frame pulse. The animation
 * context is ended once the activator reports its end. Each running activator is tracked in
 * _activators so that Skip can end it and Dispose can stop it. Cancellation, disposal or a failure
 * while building the action ends the context at once, without starting anything.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using EventBus;
using Linq.Extras;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.SlotEngine.Managers;
using XLog;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public abstract class BaseActionExec : BaseExec
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ArtEngine");
        /// <summary>
        /// Frame pulse taken from the init context; it drives every activator this exec creates.
        /// </summary>
        protected IFramePulse Pulse;

        protected BaseActionExec(ExecInitContext initContext) : base(initContext)
        {
            Pulse = initContext.Pulse;
        }

        protected abstract System.Threading.Tasks.Task<AbstractIntervalAction> CreateAction(AnimationContext context);

        /// <summary>
        /// Activators that have started and not yet finished; Done removes each one as it ends.
        /// </summary>
        private readonly List<ActionActivator> _activators = new List<ActionActivator>();

        protected override async void OnExec(AnimationContext context)
        {
            base.OnExec(context);

            // A cancelled run or a disposed exec still reports its end, so the caller's sequence
            // keeps moving.
            if (context.CancellationContext.IsCancelled || IsDisposed)
            {
                context.Ended(context, this);
                return;
            }

            AbstractAction action = null;
            try
            {
                action = await CreateAction(context);
            }
            catch (Exception e)
            {
                Log.Error($"SlotEngineExt:{this}  {e}");
                Sender.SendCrashLog($"SlotEngineExt:{this}", e, null);
                context.Ended(context, this);
                return;
            }

            QuickActionActivator actionActivator = new QuickActionActivator(Pulse, action);
            _activators.Add(actionActivator);
            // The handler is attached before QuickStart, so an end raised during start still
            // reaches Done.
            actionActivator.Ended += () => Done(context, actionActivator, context.Ended);
            actionActivator.QuickStart();
        }

        public override void Skip(AnimationContext context)
        {
            base.Skip(context);
            // Ends the newest activator first. The loop finishes only when each End leads to that
            // activator leaving the list, which Done does through the Ended handler.
            while (!_activators.IsNullOrEmpty())
            {
                _activators[_activators.Count - 1].End();
            }
        }

        protected void Done(AnimationContext context, ActionActivator actionActivator, Action<AnimationContext, IFeatureExecutor> ended)
        {
            actionActivator.Stop();
            _activators.Remove(actionActivator);
            ended(context, this);
        }

        /// <summary>
        /// Stops the activators without going through Done, so no Ended callback is made for them.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _activators.ForEach(x => x.Stop());
            _activators.Clear();
        }
    }
}
