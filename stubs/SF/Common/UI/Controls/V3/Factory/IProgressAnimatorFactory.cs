// Stand-in for the framework's progress animator factory (SF.Common.UI.Controls.V3.Factory.IProgressAnimatorFactory)
// and its registration: an animator on a frame pulse, from an initial value, handing each value to a callback.
using System;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Monosyne;
using SF.Common.UI.Progress;

namespace SF.Common.UI.Controls.V3.Factory
{
    public interface IProgressAnimatorFactory
    {
        IProgressAnimator Create(IFramePulse framePulse, double initialValue, Action<double> onValue);

        /// <summary>An animator that also calls onStarted when an animation begins and onFinished when it reaches its end.</summary>
        IProgressAnimator Create(IFramePulse framePulse, double initialValue, Action<double> onValue, Action onStarted, Action onFinished);

        /// <summary>The same; isAlwaysAnim: animate to a target equal to the value too (the stand-in animator always does).</summary>
        IProgressAnimator Create(IFramePulse framePulse, double initialValue, Action<double> onValue, Action onStarted, Action onFinished, bool isAlwaysAnim);
    }

    public class ProgressAnimatorFactory : IProgressAnimatorFactory
    {
        public IProgressAnimator Create(IFramePulse framePulse, double initialValue, Action<double> onValue) =>
            new ProgressAnimator(framePulse, initialValue, onValue);

        public IProgressAnimator Create(IFramePulse framePulse, double initialValue, Action<double> onValue, Action onStarted, Action onFinished) =>
            new ProgressAnimator(framePulse, initialValue, onValue, onStarted, onFinished);

        public IProgressAnimator Create(IFramePulse framePulse, double initialValue, Action<double> onValue, Action onStarted, Action onFinished, bool isAlwaysAnim) =>
            new ProgressAnimator(framePulse, initialValue, onValue, onStarted, onFinished);
    }

    public class ProgressAnimatorFactoryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ProgressAnimatorFactory>().As<IProgressAnimatorFactory>().SingleInstance();
        }
    }
}
