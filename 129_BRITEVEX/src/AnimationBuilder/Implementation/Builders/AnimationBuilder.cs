/*
 * Builds one composite interval action from a fluent chain of calls by first recording a tree of
 * Node objects and turning that tree into actions only when Build runs. Each leaf method asks the
 * matching factory in the shared IActionFactoryContainer for an action and appends it as a Single
 * node, while Parallel and Series open group nodes and End closes them. _currentNode marks where
 * the next node goes and _groupCounter counts open groups, so every Parallel or Series call needs
 * a matching End before Build. BuildInternal then walks the tree depth first, collapsing one-child
 * groups and asking the Group factory to combine the rest.
 */
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Types;
using EventBus.Events.Data;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using BRITEVEX.TextValueFormatter.Contracts;
using System;

namespace BRITEVEX.AnimationBuilder.Implementation.Builders
{
    /// <summary>
    /// One object implements every category interface, so each category property returns this and
    /// every call edits the same tree, whichever interface it comes through; every method returns
    /// IAnimationBuilder, so a chain can switch category at any step.
    /// </summary>
    public class AnimationBuilder : IAnimationBuilder,
        IButtonAnimationBuilder, 
        IDrawAnimationBuilder, 
        IEventAnimationBuilder, 
        IGeneralAnimationBuilder, 
        IGroupAnimationBuilder, 
        IHierarchyAnimationBuilder, 
        IImageAnimationBuilder, 
        IMoveAnimationBuilder, 
        IPositionAnimationBuilder, 
        IProgressBarAnimationBuilder, 
        IReelEngineAnimationBuilder, 
        IRenderTargetAnimationBuilder, 
        IRotationAnimationBuilder, 
        IScaleAnimationBuilder, 
        ISoundAnimationBuilder, 
        IStateAnimationBuilder, 
        ITextAnimationBuilder, 
        IWheelAnimationBuilder
    {
        /// <summary>
        /// Supplies every action: the leaf actions of each category, the empty action used by Build
        /// and the group actions used by BuildInternal.
        /// </summary>
        private readonly IActionFactoryContainer _actionFactoryContainer;
        /// <summary>
        /// Top of the tree, created with the type chosen by CreateParallel or CreateSeries; it is
        /// never removed and is not counted in _groupCounter, so End can't close it.
        /// </summary>
        private readonly INode _rootNode;
        /// <summary>
        /// Insertion point: either the innermost open group, or the Single node added last, whose
        /// parent is that group; AddChild and End both read it to decide where the next node
        /// belongs.
        /// </summary>
        private INode _currentNode;
        /// <summary>
        /// Count of Parallel or Series groups opened and not yet closed; End refuses to run at zero
        /// and Build refuses to run above zero.
        /// </summary>
        private ushort _groupCounter;


        public IButtonAnimationBuilder Button => this;

        public IAnimationBuilder WaitForClick(string objectId)
        {
            AddSingleInternal(_actionFactoryContainer.Button.WaitForClick(objectId));
            return this;
        }

        public IAnimationBuilder WaitForClickWithTimeout(string objectId, int timeoutInMs)
        {
            AddSingleInternal(_actionFactoryContainer.Button.WaitForClickWithTimeout(objectId, timeoutInMs));
            return this;
        }

        public IAnimationBuilder SetTouchable(string objectId, bool isTouchable)
        {
            AddSingleInternal(_actionFactoryContainer.Button.SetTouchable(objectId, isTouchable));
            return this;
        }


        /// <summary>
        /// Private, so instances come only from CreateParallel or CreateSeries; a null container is
        /// rejected before any factory call needs it, and the builder starts with an empty root as
        /// its insertion point.
        /// </summary>
        private AnimationBuilder(IActionFactoryContainer actionFactoryContainer, NodeType rootGroupType)
        {
            if (actionFactoryContainer == null)
            {
                throw new ArgumentException("Parameter 'actionFactoryContainer' can't be null");
            }

            _actionFactoryContainer = actionFactoryContainer;

            _rootNode = new Node(rootGroupType);
            _currentNode = _rootNode;
        }


        /// <summary>
        /// Root children are combined with CreateParallelAction when the tree is built; a root with
        /// just one child yields that child's action unwrapped.
        /// </summary>
        public static IAnimationBuilder CreateParallel(IActionFactoryContainer actionFactoryContainer)
        {
            return new AnimationBuilder(actionFactoryContainer, NodeType.Parallel);
        }

        /// <summary>
        /// Root children are combined in call order with CreateSeriesAction.
        /// </summary>
        public static IAnimationBuilder CreateSeries(IActionFactoryContainer actionFactoryContainer)
        {
            return new AnimationBuilder(actionFactoryContainer, NodeType.Series);
        }


        /// <summary>
        /// Fails while any group is still open, since its contents could still change; a root with
        /// no children returns the General factory's empty action instead of a group of nothing.
        /// Build leaves the tree and counters as they are, so a second call rebuilds the groups
        /// around the same Single action instances.
        /// </summary>
        public AbstractIntervalAction Build()
        {
            if (_groupCounter > 0)
            {
                throw new InvalidOperationException(
                    $"Can't build animations since '{_groupCounter}' group(s) is(are) unclosed.");
            }

            if (_rootNode.Children.Count == 0)
            {
                return _actionFactoryContainer.General.CreateEmptyAction();
            }

            return BuildInternal(_rootNode);
        }

        /// <summary>
        /// A Single node can't hold children (Node.AddChild throws for it), so when the insertion
        /// point is the leaf added last, the new node becomes that leaf's sibling in its parent
        /// group. Example: in a Series root, Delay(100) then Delay(50) makes both Delays children
        /// of the root in that order.
        /// </summary>
        private void AddChild(INode node)
        {
            if (_currentNode.Type == NodeType.Single)
            {
                _currentNode.Parent.AddChild(node);
            }
            else
            {
                _currentNode.AddChild(node);
            }
        }

        /// <summary>
        /// Every leaf method funnels through here: wrap the action in a Single node, append it at
        /// the insertion point, then make it the insertion point so End can reach the enclosing
        /// group as its parent.
        /// </summary>
        private void AddSingleInternal(AbstractIntervalAction action)
        {
            var node = new Node(NodeType.Single);
            node.Action = action;

            AddChild(node);

            _currentNode = node;
        }

        /// <summary>
        /// Depth first: a Single gives its stored action, a one-child group gives its child's
        /// result with no wrapper, and any other group builds its children in insertion order
        /// before combining them by its type. Example: CreateSeries, Delay(100), Parallel(),
        /// PlaySound("a"), Delay(50), End(), Delay(10) yields a Series of [Delay, Parallel of
        /// [PlaySound, Delay], Delay]; had the Parallel held only PlaySound, it would collapse to
        /// that action.
        /// </summary>
        private AbstractIntervalAction BuildInternal(INode node)
        {
            if (node.Type == NodeType.Single)
            {
                return node.Action;
            }

            if (node.Children.Count == 1)
            {
                return BuildInternal(node.Children[0]);
            }

            var actions = new AbstractIntervalAction[node.Children.Count];
            for (int i = 0; i < node.Children.Count; i++)
            {
                actions[i] = BuildInternal(node.Children[i]);
            }

            switch (node.Type)
            {
                case NodeType.Series:
                    return _actionFactoryContainer.Group.CreateSeriesAction(actions);
                case NodeType.Parallel:
                    return _actionFactoryContainer.Group.CreateParallelAction(actions);
                // Any other type lands here; the only other group type this builder creates is
                // ParallelUntilFirst, from Parallel(ParallelType.WaitFirst).
                default:
                    return _actionFactoryContainer.Group.CreateParallelUntilFirstAction(actions);
            }
        }

        /// <summary>
        /// Unlike AddSingleInternal, the new group becomes the insertion point itself, so the
        /// following calls land inside it until End; counting the group is left to the callers.
        /// </summary>
        private void GroupInternal(NodeType nodeType)
        {
            var node = new Node(nodeType);

            AddChild(node);

            _currentNode = node;
        }


        public IDrawAnimationBuilder Draw => this;

        public IAnimationBuilder DrawAbove(string objectId, string targetId)
        {
            AddSingleInternal(_actionFactoryContainer.Draw.CreateDrawAboveAction(objectId, targetId));
            return this;
        }

        public IAnimationBuilder DrawUnder(string objectId, string targetId)
        {
            AddSingleInternal(_actionFactoryContainer.Draw.CreateDrawUnderAction(objectId, targetId));
            return this;
        }


        public IEventAnimationBuilder Event => this;

        /// <summary>
        /// eventData defaults to null and reaches the Event factory unchanged.
        /// </summary>
        public IAnimationBuilder DispatchEvent(string eventName, object eventData = null)
        {
            AddSingleInternal(_actionFactoryContainer.Event.CreateDispatchEventAction(eventName, eventData));
            return this;
        }

        public IAnimationBuilder SerializeAndPublishEvent(string eventName, IFastSerializable eventData, string topicName = null)
        {
            AddSingleInternal(_actionFactoryContainer.Event.CreateSerializeAndPublishEventAction(eventName, eventData,
                topicName));
            return this;
        }

        public IAnimationBuilder DispatchAndWaitEvent(string eventName, object eventData = null, bool dispatchOnEnd = true)
        {
            AddSingleInternal(_actionFactoryContainer.Event.CreateDispatchAndWaitEventAction(eventName, eventData, dispatchOnEnd));
            return this;
        }

        /// <summary>
        /// func defaults to null and is passed with dto and topicName to the Event factory
        /// unchanged; TResponse must be deserializable and constructible with no arguments.
        /// </summary>
        public IAnimationBuilder PublishRequestEvent<TResponse>(string eventName, IFastSerializable dto, string topicName = null,
            Func<TResponse, AbstractIntervalAction> func = null) where TResponse : IFastDeserializable, new()
        {
            AddSingleInternal(_actionFactoryContainer.Event.CreatePublishRequestAction(eventName, dto, topicName, func));
            return this;
        }


        public IGeneralAnimationBuilder General => this;

        /// <summary>
        /// Appends the given action as it is, without going through any factory.
        /// </summary>
        public IAnimationBuilder Custom(AbstractIntervalAction abstractIntervalAction)
        {
            AddSingleInternal(abstractIntervalAction);
            return this;
        }

        public IAnimationBuilder Delay(int milliseconds)
        {
            AddSingleInternal(_actionFactoryContainer.General.CreateDelayAction(milliseconds));
            return this;
        }

        /// <summary>
        /// visible defaults to true when only the path is given.
        /// </summary>
        public IAnimationBuilder SetVisible(string path, bool visible = true)
        {
            AddSingleInternal(_actionFactoryContainer.General.SetVisibleAction(path, visible));
            return this;
        }


        public IGroupAnimationBuilder Group => this;

        /// <summary>
        /// WaitFirst maps to ParallelUntilFirst and any other value to a wait-all Parallel group;
        /// raising the counter pairs with the decrement in End.
        /// </summary>
        public IAnimationBuilder Parallel(ParallelType type = ParallelType.WaitAll)
        {
            GroupInternal(type == ParallelType.WaitFirst ? NodeType.ParallelUntilFirst : NodeType.Parallel);

            _groupCounter++;

            return this;
        }

        public IAnimationBuilder Series()
        {
            GroupInternal(NodeType.Series);

            _groupCounter++;

            return this;
        }

        /// <summary>
        /// body gets no arguments, so it must add its steps through a reference to this same
        /// builder; they land inside the new group, which End then closes. If body throws, End is
        /// skipped and the group stays open, so a later Build throws.
        /// </summary>
        public IAnimationBuilder Series(Action body)
        {
            Series();
            body();
            return End();
        }

        public IAnimationBuilder Parallel(Action body)
        {
            Parallel();
            body();
            return End();
        }

        /// <summary>
        /// Moves the insertion point out of the innermost open group. If a leaf was added last,
        /// that leaf's parent is the open group, so the new point is the group's parent: Series(),
        /// Delay(100), End() moves from the Delay to the root. If the insertion point is the group
        /// itself, it steps to the parent, first dropping the group if it is empty, so every closed
        /// group left in the tree has at least one child.
        /// </summary>
        public IAnimationBuilder End()
        {
            if (_groupCounter == 0)
            {
                throw new InvalidOperationException("There are no groups for closing.");
            }

            if (_currentNode.Type == NodeType.Single)
            {
                _currentNode = _currentNode.Parent.Parent;
            }
            else
            {
                var nextNode = _currentNode.Parent;

                // Removing the empty group may leave its parent empty too; that parent is checked
                // when its own End runs, so Series(), Series(), End(), End() removes both.
                if (_currentNode.Children.Count == 0)
                {
                    nextNode.RemoveChild(_currentNode);
                }

                _currentNode = nextNode;
            }

            _groupCounter--;
            return this;
        }


        public IHierarchyAnimationBuilder Hierarchy => this;

        public IAnimationBuilder AddToParent(string objectId, string parentObjectId, bool addOnActionEnd = true)
        {
            AddSingleInternal(
                _actionFactoryContainer.Hierarchy.CreateAddToParentAction(objectId, parentObjectId, addOnActionEnd));
            return this;
        }

        public IAnimationBuilder RemoveFromParent(string objectId, bool removeOnActionEnd = true)
        {
            AddSingleInternal(
                _actionFactoryContainer.Hierarchy.CreateRemoveFromParentAction(objectId, removeOnActionEnd));
            return this;
        }

        public IAnimationBuilder AddNode(string objectId, Monosyne.Scene.V3.AbstractNode node)
        {
            AddSingleInternal(_actionFactoryContainer.Hierarchy.AddNode(objectId, node));
            return this;
        }

        public IAnimationBuilder RemoveNode(Monosyne.Scene.V3.AbstractNode node)
        {
            AddSingleInternal(_actionFactoryContainer.Hierarchy.RemoveNode(node));
            return this;
        }

        /// <summary>
        /// mode defaults to ComponentRemoveMode.Scene when omitted.
        /// </summary>
        public IAnimationBuilder RemoveAllChildren(string objectId, ComponentRemoveMode mode = ComponentRemoveMode.Scene)
        {
            AddSingleInternal(_actionFactoryContainer.Hierarchy.CreateRemoveAllChildrenAction(objectId, mode));
            return this;
        }


        public IImageAnimationBuilder Image => this;

        public IAnimationBuilder Load(string target, string url)
        {
            AddSingleInternal(_actionFactoryContainer.Image.CreateLoadAction(target, url));
            return this;
        }


        public IMoveAnimationBuilder Move => this;

        public IAnimationBuilder MoveToObjectWithDuration(string objectId, string targetObjectId, int duration)
        {
            AddSingleInternal(_actionFactoryContainer.Move.CreateMoveToObjectWithDurationAction(objectId,
                targetObjectId, duration));
            return this;
        }

        public IAnimationBuilder MoveFromObjectToObjectWithDuration(string objectId, string startObjectId,
            string targetObjectId, int duration)
        {
            AddSingleInternal(_actionFactoryContainer.Move.CreateMoveFromObjectToObjectWithDurationAction(objectId,
                startObjectId, targetObjectId, duration));
            return this;
        }

        public IAnimationBuilder MoveToObjectWithSpeed(string objectId, string targetObjectId, float speed)
        {
            AddSingleInternal(
                _actionFactoryContainer.Move.CreateMoveToObjectWithSpeedAction(objectId, targetObjectId, speed));
            return this;
        }

        public IAnimationBuilder MoveToWorldPositionWithDuration(string objectId, Vector2D worldPosition, int duration)
        {
            AddSingleInternal(
                _actionFactoryContainer.Move.CreateMoveToWorldPositionWithDurationAction(objectId, worldPosition,
                    duration));
            return this;
        }

        public IAnimationBuilder MoveToWorldPositionWithSpeed(string objectId, Vector2D worldPosition, float speed)
        {
            AddSingleInternal(
                _actionFactoryContainer.Move.CreateMoveToWorldPositionWithSpeedAction(objectId, worldPosition, speed));
            return this;
        }


        public IPositionAnimationBuilder Position => this;

        public IAnimationBuilder ChangePosition(string objectId, string targetObjectId, bool changePositionOnEnd = false)
        {
            AddSingleInternal(
                _actionFactoryContainer.Position.CreateChangePositionAction(objectId, targetObjectId,
                    changePositionOnEnd));
            return this;
        }


        public IProgressBarAnimationBuilder ProgressBar => this;

        public IAnimationBuilder InitProgressBar(string objectId, float value, float size)
        {
            AddSingleInternal(
                _actionFactoryContainer.ProgressBar.Init(objectId, value, size));
            return this;
        }

        public IAnimationBuilder MoveProgressBar(string objectId, float fromValue, float toValue, int duration)
        {
            AddSingleInternal(_actionFactoryContainer.ProgressBar.Move(objectId, fromValue, toValue, duration));
            return this;
        }


        /// <summary>
        /// Each icon method passes gameFieldIndex, reelIndex and lineIndex unchanged to the
        /// ReelEngine factory; none of them is range-checked here.
        /// </summary>
        public IReelEngineAnimationBuilder ReelEngine => this;

        public IAnimationBuilder ChangeIconDrawId(int gameFieldIndex, int reelIndex, int lineIndex, int iconDrawId,
            bool changeOnEnd = true)
        {
            AddSingleInternal(_actionFactoryContainer.ReelEngine.CreateChangeIconDrawIdAction(gameFieldIndex, reelIndex,
                lineIndex, iconDrawId, changeOnEnd));
            return this;
        }

        public IAnimationBuilder ChangeIconVisibility(int gameFieldIndex, int reelIndex, int lineIndex, bool isVisible,
            bool changeOnEnd = true)
        {
            AddSingleInternal(_actionFactoryContainer.ReelEngine.CreateChangeIconVisibilityAction(gameFieldIndex,
                reelIndex, lineIndex, isVisible, changeOnEnd));
            return this;
        }

        public IAnimationBuilder PlayIconAnimation(int gameFieldIndex, int reelIndex, int lineIndex,
            bool playOnEnd = true, string animationName = "")
        {
            AddSingleInternal(_actionFactoryContainer.ReelEngine.CreatePlayIconAnimationAction(gameFieldIndex, reelIndex,
                lineIndex, playOnEnd, animationName));
            return this;
        }

        public IAnimationBuilder StopIconAnimation(int gameFieldIndex, int reelIndex, int lineIndex,
            bool playOnEnd = true, string animationName = "")
        {
            AddSingleInternal(_actionFactoryContainer.ReelEngine.CreateStopIconAnimationAction(gameFieldIndex, reelIndex,
                lineIndex, playOnEnd, animationName));
            return this;
        }

        public IAnimationBuilder ChangePositionOnReels(string objectId, int gamefieldIndex, int reelIndex, int lineIndex,
            bool changeOnEnd = true)
        {
            AddSingleInternal(_actionFactoryContainer.ReelEngine.CreateChangePositionOnReelsAction(objectId, gamefieldIndex, reelIndex, lineIndex, changeOnEnd));
            return this;
        }


        public IRenderTargetAnimationBuilder RenderTarget => this;

        public IAnimationBuilder SetRenderTarget(string objectId, string renderTargetId)
        {
            AddSingleInternal(_actionFactoryContainer.RenderTarget.CreateSetRenderTargetAction(objectId, renderTargetId));
            return this;
        }

        public IAnimationBuilder RemoveRenderTarget(string objectId)
        {
            AddSingleInternal(_actionFactoryContainer.RenderTarget.CreateRemoveRenderTargetAction(objectId));
            return this;
        }


        public IRotationAnimationBuilder Rotation => this;

        public IAnimationBuilder RotateByAngleWithDuration(string objectId, float angle, int duration)
        {
            AddSingleInternal(_actionFactoryContainer.Rotation.CreateRotateByAngleWithDurationAction(objectId, angle, duration));
            return this;
        }

        public IAnimationBuilder SetAngle(string objectId, float angle)
        {
            AddSingleInternal(_actionFactoryContainer.Rotation.CreateSetAngleAction(objectId, angle));
            return this;
        }

        /// <summary>
        /// angleOffset defaults to 0 and is forwarded as is, together with both object ids.
        /// </summary>
        public IAnimationBuilder SetAngleByObjectPosition(string objectId, string sourceObjectId, float angleOffset = 0)
        {
            AddSingleInternal(_actionFactoryContainer.Rotation.CreateSetAngleByObjectPositionAction(objectId, sourceObjectId, angleOffset));
            return this;
        }


        public IScaleAnimationBuilder Scale => this;

        public IAnimationBuilder ScaleWithDuration(string objectId, float scale, int duration)
        {
            AddSingleInternal(_actionFactoryContainer.Scale.CreateScaleAction(objectId, scale, duration));
            return this;
        }


        public ISoundAnimationBuilder Sound => this;

        public IAnimationBuilder PlaySound(string objectId, bool waitForSoundEnd = false)
        {
            AddSingleInternal(_actionFactoryContainer.Sound.CreatePlaySoundAction(objectId, waitForSoundEnd));
            return this;
        }

        public IAnimationBuilder StopSound(string objectId)
        {
            AddSingleInternal(_actionFactoryContainer.Sound.CreateStopSoundAction(objectId));
            return this;
        }

        public IAnimationBuilder SubscribeSoundButton(string objectId, string upState = null, string disState = null)
        {
            AddSingleInternal(_actionFactoryContainer.Sound.CreateSubscribeSoundButtonAction(objectId, upState, disState));
            return this;
        }


        public IStateAnimationBuilder State => this;

        public IAnimationBuilder ChangeState(string objectId, string stateName, bool changeStateOnEnd = false, bool needEndTransition = false)
        {
            AddSingleInternal(_actionFactoryContainer.State.CreateChangeStateAction(objectId, stateName, changeStateOnEnd));
            return this;
        }

        public IAnimationBuilder WaitState(string objectId, string stateName)
        {
            AddSingleInternal(_actionFactoryContainer.State.CreateWaitStateAction(objectId, stateName));
            return this;
        }

        public IAnimationBuilder WaitActiveState(string objectId, string stateName, bool checkOnContains = true)
        {
            AddSingleInternal(_actionFactoryContainer.State.CreateWaitActiveStateAction(objectId, stateName, checkOnContains));
            return this;
        }


        public ITextAnimationBuilder Text => this;

        /// <summary>
        /// All eight arguments go to the Text factory in the same order; nothing, including
        /// valueFormatter, is checked here.
        /// </summary>
        public IAnimationBuilder AnimateTextProgress(string objectId, double fromValue, double toValue, int duration, IValueFormatter valueFormatter, bool waitForProgressFinished = true, bool isAlwaysAnim = false, bool updateOnEnd = true)
        {
            AddSingleInternal(_actionFactoryContainer.Text.CreateAnimateTextProgressAction(objectId, fromValue, toValue, duration, valueFormatter, waitForProgressFinished, isAlwaysAnim, updateOnEnd));
            return this;
        }

        public IAnimationBuilder ChangeText(string objectId, string text)
        {
            AddSingleInternal(_actionFactoryContainer.Text.CreateChangeTextAction(objectId, text));
            return this;
        }

        /// <summary>
        /// values is a params array, so a call with no extra arguments passes an empty array, not
        /// null.
        /// </summary>
        public IAnimationBuilder ChangeTextFromResource(string sourceObjectId, string targetObjectId,
            params string[] values)
        {
            AddSingleInternal(_actionFactoryContainer.Text.CreateChangeTextFromResourceAction(sourceObjectId,
                targetObjectId, values));
            return this;
        }


        /// <summary>
        /// Start, Stop and Init are plain leaves like every other category method: inside a Series
        /// group, a Stop added after Start follows it in the array passed to CreateSeriesAction.
        /// </summary>
        public IWheelAnimationBuilder Wheel => this;

        public IAnimationBuilder Start(string objectId)
        {
            AddSingleInternal(_actionFactoryContainer.Wheel.Start(objectId));
            return this;
        }

        public IAnimationBuilder Stop(string objectId, int sectorIndex)
        {
            AddSingleInternal(_actionFactoryContainer.Wheel.Stop(objectId, sectorIndex));
            return this;
        }

        public IAnimationBuilder Init(string objectId, int startSectorIndex)
        {
            AddSingleInternal(_actionFactoryContainer.Wheel.Init(objectId, startSectorIndex));
            return this;
        }
    }
}
