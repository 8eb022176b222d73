/*
 * Shows load progress on a scene progress bar and can keep the preloader visible for a minimum
 * time. Report clamps incoming values to 0–100. Update eases the shown value toward that target
 * every frame, and Done jumps straight to 100. The minimum time is the duration of a
 * 'preloaderAnimationTime' state on an optional 'timer' node, counted from OnInitialize. Finalize
 * returns a delay covering whatever part of it remains.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Src.Utils;
using Monosyne.Utils;

namespace BRITEVEX.Machines.UI.Controls
{
    /// <summary>
    /// Contract for preloaders: progress arrives through IProgress&lt;float&gt;.Report, Done marks
    /// completion and GetSize reports the visual size.
    /// </summary>
    public abstract class PreloaderBase : SF.Common.UI.UIControlV3, IProgress<float>
    {
        protected PreloaderBase(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }
        
        public abstract Size GetSize();
        public abstract void Report(float value);
        public abstract void Done();
    }
    
    public class Preloader : PreloaderBase
    {
        private readonly AbstractNode _preloader;

        private float _curValue;
        private float _prevValue;
        private ProgressBarNode _progress;

        private readonly float _mandatoryAnimationDuration;
        private long _startTimestamp;

        private const string PreloaderMandatoryAnimationTimeId = "preloaderAnimationTime";

        public Preloader(ContainerNode rootNode, IHierarchicContentManager contentManager = null) : base(rootNode, contentManager)
        {
            _preloader = _sceneObject;
            var timer = _sceneObject.FindById<ControlNode>("timer");

            // With no timer node or no such state the duration stays 0, and Finalize completes at
            // once.
            if (timer != null)
                _mandatoryAnimationDuration = timer.StateMachine.FindStateById(PreloaderMandatoryAnimationTimeId) != null
                    ? timer.FindStateDuration(PreloaderMandatoryAnimationTimeId)
                    : 0;
        }

        public float Progress
        {
            get { return _curValue; }
            set { _curValue = MathHelper.Clamp(value, 0, 100f); }
        }

        public override Size GetSize()
        {
            var size = _preloader.BoundingRect.Size();
            // A zero-sized root falls back to the first child's bounds; LINQ First throws if the
            // root has no children.
            if (size.Width == 0 && size.Height == 0)
            {
                return _preloader.Children.First().BoundingRect.Size();
            }
            return size;
        }

        public override void Done()
        {
            // Requires the main or Unity thread, as checked by Guard, and needs OnInitialize to
            // have run, since _progress is assigned there.
            Guard.EnsureThread(Guard.ThreadType.MainOrUnityThread, "");
            _prevValue = _curValue = 100f;
            _progress.Numeric.Value = 100f;
        }

        public Task Finalize()
        {
            if (_mandatoryAnimationDuration > 0)
            {
                // The duration is treated as milliseconds, minus the time elapsed since
                // OnInitialize; e.g. 3000 required and 1200 elapsed give an 1800 ms delay.
                var durationLeft = (int) (_mandatoryAnimationDuration - (DateTime.UtcNow.ToUnixTimeTotalMilliseconds() - _startTimestamp));
                if (durationLeft > 0)
                    return Task.Delay(durationLeft);
            }

            return Task.CompletedTask;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _progress = _preloader.FindById<ProgressBarNode>("progress");
            _progress.Numeric.SetValues(0f, 0f, 100f);
            _startTimestamp = DateTime.UtcNow.ToUnixTimeTotalMilliseconds();
        }

        public override void Update(GameTime time, TransformModel transformModel, AbstractModel[] customModels)
        {
            // Moves a fraction of the gap equal to the frame time in seconds and never overshoots;
            // e.g. shown 0, target 80, frame 0.016 s gives 1.28. If the target drops below the
            // shown value, Math.Min snaps straight down to it.
            _prevValue = Math.Min(_prevValue + (_curValue - _prevValue) * (float) time.ElapsedTime.TotalSeconds, _curValue);
            _progress.Numeric.Value = _prevValue;

            base.Update(time, transformModel, customModels);
        }

        public override void Report(float value)
        {
            Progress = value;
        }
    }
}
