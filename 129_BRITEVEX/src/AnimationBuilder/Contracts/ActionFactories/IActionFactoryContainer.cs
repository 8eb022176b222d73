/*
 * Groups eighteen per-area action factories behind read-only properties, so a caller holding one
 * container can build any kind of interval action, from movement and sound to reel, wheel and draw
 * order. Every factory returns Monosyne AbstractIntervalAction objects, and the group factory
 * takes arrays of those same actions, so results from the other factories can be nested into
 * series or parallel sequences.
 */
namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    public interface IActionFactoryContainer
    {
        IGeneralActionFactory General { get; }

		IEventActionFactory Event { get; }

		IGroupActionFactory Group { get; }

		IPositionActionFactory Position { get; }

		ISoundActionFactory Sound { get; }

		IStateActionFactory State { get; }

		ITextActionFactory Text { get; }

		IReelEngineActionFactory ReelEngine { get; }
        
        IMoveActionFactory Move { get; }

        IRotationActionFactory Rotation { get; }
        
        IHierarchyActionFactory Hierarchy { get; }

        IButtonActionFactory Button { get; }

		IWheelActionFactory Wheel { get; }

		IProgressBarActionFactory ProgressBar { get; }

		IRenderTargetActionFactory RenderTarget { get; }

		IImageActionFactory Image { get; }

		IScaleActionFactory Scale { get; }

		IDrawActionFactory Draw { get; }
	}
}
