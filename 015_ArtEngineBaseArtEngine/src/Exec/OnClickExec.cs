/*
 * Waits for a release touch on a widget, then plays an animation whose message adds the clicked
 * node id and an item index. OnExec subscribes one touch handler per run to the widget and one
 * cancel handler to the context's cancellation. It records the touch handler in
 * _buttonsSubscriptions so Dispose can detach any handler left over. An UpEvent removes both
 * handlers, marks this exec as clicked in ExecutedStates and ends the context when the animation
 * finishes. Cancellation removes the handlers and ends the context unless it is skipped, and Clear
 * ends a run only if it was not clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Base.ArtEngine.Builders.AnimationBuilder;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne;
using Monosyne.Defaults;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Comparers;
using Monosyne.Ext.Exceptions;
using Monosyne.Graphics;
using Monosyne.RenderAttributes;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Desktops;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Newtonsoft.Json.Linq;
using XLog;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class OnClickExec : BaseExec
    {
        private readonly string _condition;
        private readonly string _resId;
        private readonly string _animId;
        private readonly string _index;
        private readonly IDataBuilder _builder;

        /// <summary>
        /// Touch handlers currently attached to each widget, kept so Dispose can unsubscribe them
        /// even when no touch or cancel ever arrives.
        /// </summary>
        private Dictionary<WidgetNode, List<Action<WidgetNode, AbstractTouchEvent>>> _buttonsSubscriptions =
            new Dictionary<WidgetNode, List<Action<WidgetNode, AbstractTouchEvent>>>();

        public OnClickExec(string condition, string resId, string animId, string index, IDataBuilder builder, ExecInitContext initContext) :
            base(initContext)
        {
            _condition = condition;
            _resId = resId;
            _animId = animId;
            _builder = builder;
            _index = index;
        }

        protected override async void OnExec(AnimationContext context)
        {
            if (context.CancellationContext.IsCancelled || !GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }

            base.OnExec(context);

            WidgetNode res = await GetResource<WidgetNode>(_resId, context.Message);
            // A missing widget ends the context and returns.
            if (res == null)
            {
                context.Ended(context, this);
                return;
            }

            // Starts as a no-op so the handler can be extended below while the closures still
            // refer to one delegate variable.
            Action<WidgetNode, AbstractTouchEvent> onTouchEvent = (a, b) => { };
            Action onCancel = null;
            // Declared null first so the lambda can unsubscribe itself from Cancelled.
            onCancel = () =>
            {
                context.CancellationContext.Cancelled -= onCancel;
                res.TouchEvent -= onTouchEvent;
                RemoveButtonsSubscriptions(res, onTouchEvent);
                // For a skipped context, cancel only detaches the handlers and does not call
                // Ended.
                if (!context.IsSkip)
                    context.Ended(context, this);
            };
            // The getter reads the variable when called, so it returns the combined delegate.
            // OnTouch therefore removes the same instance that was added to TouchEvent and
            // _buttonsSubscriptions.
            onTouchEvent += (node, e) => OnTouch(node, e, context, onCancel, () => onTouchEvent);

            // A widget keeps one list across runs, so several runs on the same widget add separate
            // handlers to it.
            if (!_buttonsSubscriptions.ContainsKey(res))
            {
                _buttonsSubscriptions[res] = new List<Action<WidgetNode, AbstractTouchEvent>>();
            }

            _buttonsSubscriptions[res].Add(onTouchEvent);
            context.CancellationContext.Cancelled += onCancel;
            res.TouchEvent += onTouchEvent;
        }

        private void OnTouch(WidgetNode node, AbstractTouchEvent e, AnimationContext context, Action onCancel, Func<Action<WidgetNode, AbstractTouchEvent>> exec)
        {
            try
            {
                int idx;
                try
                {
                    // An empty _index means item 0. Otherwise the index is read from the message
                    // under that key; if that fails, ModifyName of _index is parsed as an integer,
                    // and if that also fails, the index is 0.
                    idx = _index == string.Empty ? 0 : Convert.ToInt32(context.Message.GetMessage<object>(_index).ToString());
                }
                catch
                {
                    try
                    {
                        idx = Convert.ToInt32(ModifyName(_index, context.Message));
                    }
                    catch
                    {
                        idx = 0;
                    }
                }

                // Only an UpEvent counts as a click; other touch events leave the subscriptions in
                // place.
                if (e is UpEvent)
                {
                    var clickedNode = new Message(new Dictionary<string, object>
                    {
                        {"clickedNodeId", node.Id},
                        {"clickedItemId", idx}
                    });

                    // Both handlers are removed before the animation plays, so a second tap during
                    // the animation does nothing for this run.
                    context.CancellationContext.Cancelled -= onCancel;
                    node.TouchEvent -= exec();
                    RemoveButtonsSubscriptions(node, exec());

                    var animId = ModifyName(_animId, context.Message);
                    // Marking this exec as clicked keeps Clear from ending this context while the
                    // animation plays.
                    UpdateExecStates(context);
                    AnimationManager.PlayAnimation(context.FeatureId, animId, context.Trigger, new CompositeMessage(
                        new List<IDataMessage>
                        {
                            clickedNode,
                            context.Message
                        }),
                        () =>
                        {
                            // A skipped context is not ended when the animation finishes.
                            if (context.IsSkip) return;

                            context.Ended(context, this);
                        }, context);
                }
            }
            catch (Exception exception)
            {
                // Any failure while handling the touch is logged, reported and ends the context.
                Log.Error("Exec:" + ToString() + " ", exception);
                Sender.SendCrashLog("Exec:" + ToString() + " ", exception);
                context.Ended(context, this);
            }
        }

        private void UpdateExecStates(AnimationContext context)
        {
            // Overwrites an existing entry, so repeated runs in one context keep a single state
            // per exec.
            if (context.ExecutedStates.ContainsKey(this))
            {
                context.ExecutedStates[this] = "clicked";
                return;
            }

            context.ExecutedStates.Add(this, "clicked");
        }

        public override void Skip(AnimationContext context)
        {
            base.Skip(context);
            // Calls whatever end callback the context has stored for this exec, whether or not a
            // click happened.
            if (context.EndedCollection.ContainsKey(this))
            {
                context.EndedCollection[this](context, this);
            }
        }

        public void Clear(AnimationContext context)
        {
            // Ends the run through its stored callback only when it was not clicked, leaving
            // clicked runs to finish their animation.
            if (context.EndedCollection.ContainsKey(this))
            {
                if (!context.ExecutedStates.ContainsKey(this) || context.ExecutedStates[this] != "clicked")
                {
                    context.EndedCollection[this](context, this);
                }
            }
        }

        private void RemoveButtonsSubscriptions(WidgetNode node, Action<WidgetNode, AbstractTouchEvent> func)
        {
            if (_buttonsSubscriptions.ContainsKey(node))
            {
                _buttonsSubscriptions[node].Remove(func);
            }
        }

        public override void Dispose()
        {
            // Unsubscribes each remaining touch handler from its widget before clearing the lists
            // and the map. Cancel handlers are not detached here.
            foreach (var button in _buttonsSubscriptions)
            {
                foreach (var value in button.Value)
                {
                    button.Key.TouchEvent -= value;
                }

                button.Value?.Clear();
            }

            _buttonsSubscriptions?.Clear();
            base.Dispose();
        }

        public override string ToString()
        {
            return $"OnClickExec _condition:{_condition}, _resId:{_resId}, _animId:{_animId}, _builder:{_builder}, _index:{_index}";
        }
    }
}
