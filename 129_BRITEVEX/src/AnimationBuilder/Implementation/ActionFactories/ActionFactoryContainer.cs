/*
 * Bundles one instance of each action factory interface so callers reach every factory through a
 * single object. The constructor stores each argument in a matching read-only property. The first
 * fifteen arguments are stored as given, with no null check, so a null argument leaves its
 * property null. The last three are optional, and a missing or null one is replaced by that
 * factory class's shared Stub instance.
 */
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    public class ActionFactoryContainer : IActionFactoryContainer
    {
        /// <summary>
        /// Parameters are positional, and their order differs from the order of the properties
        /// below. Callers such as DefaultActionFactoryContainerProvider pass factories in exactly
        /// this order, so reordering parameters of the same interface type would silently swap
        /// factories.
        /// </summary>
        public ActionFactoryContainer(IGeneralActionFactory generalActionFactory,
            IEventActionFactory eventActionFactory,
            IGroupActionFactory groupActionFactory,
            IPositionActionFactory positionActionFactory,
            ISoundActionFactory soundActionFactory,
            IStateActionFactory stateActionFactory,
            ITextActionFactory textActionFactory,
            IReelEngineActionFactory reelEngineActionFactory,
            IMoveActionFactory moveActionFactory,
            IRotationActionFactory rotationActionFactory,
            IHierarchyActionFactory hierarchyActionFactory,
            IButtonActionFactory buttonActionFactory,
            IWheelActionFactory wheelActionFactory,
            IProgressBarActionFactory progressBarActionFactory,
            IRenderTargetActionFactory renderTargetActionFactory,
            IImageActionFactory imageActionFactory = null,
            IScaleActionFactory scaleActionFactory = null,
            IDrawActionFactory drawActionFactory = null)
        {
            General = generalActionFactory;
            Event = eventActionFactory;
            Group = groupActionFactory;
            Position = positionActionFactory;
            Sound = soundActionFactory;
            State = stateActionFactory;
            Text = textActionFactory;
            ReelEngine = reelEngineActionFactory;
            Move = moveActionFactory;
            Rotation = rotationActionFactory;
            Hierarchy = hierarchyActionFactory;
            Button = buttonActionFactory;
            Wheel = wheelActionFactory;
            ProgressBar = progressBarActionFactory;
            RenderTarget = renderTargetActionFactory;
            // A null or omitted optional factory becomes the class's shared Stub instead of
            // staying null. For Draw, that stub throws InvalidOperationException from both of its
            // methods.
            Image = imageActionFactory ?? ImageActionFactory.Stub;
            Scale = scaleActionFactory ?? ScaleActionFactory.Stub;
            Draw = drawActionFactory ?? DrawActionFactory.Stub;
        }

        /// <summary>
        /// Only the constructor assigns these properties, whether their setter is private or
        /// absent. Each property therefore keeps its constructor value for the container's
        /// lifetime.
        /// </summary>
        public IGeneralActionFactory General { get; private set; }
        public IEventActionFactory Event { get; private set; }
        public IGroupActionFactory Group { get; private set; }
        public IHierarchyActionFactory Hierarchy { get; private set; }
        public IButtonActionFactory Button { get; }
        public IReelEngineActionFactory ReelEngine { get; private set; }
        public IMoveActionFactory Move { get; private set; }
        public IPositionActionFactory Position { get; private set; }
        public IRotationActionFactory Rotation { get; private set; }
        public ISoundActionFactory Sound { get; private set; }
        public IStateActionFactory State { get; private set; }
        public ITextActionFactory Text { get; private set; }
        public IWheelActionFactory Wheel { get; private set; }
        public IProgressBarActionFactory ProgressBar { get; private set; }
        public IRenderTargetActionFactory RenderTarget { get; }
        public IImageActionFactory Image { get; }
        public IScaleActionFactory Scale { get; }
        public IDrawActionFactory Draw { get; }
    }
}
