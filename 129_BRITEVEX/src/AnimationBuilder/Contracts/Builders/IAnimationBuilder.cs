/*
 * Fluent builder facade: each of its eighteen properties exposes a per-area builder whose methods
 * all return IAnimationBuilder, so calls chain across areas, and Build returns the finished
 * AbstractIntervalAction. The areas are the same eighteen as those of IActionFactoryContainer.
 */
namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
    public interface IAnimationBuilder
    {
        IGroupAnimationBuilder Group { get; }

        IHierarchyAnimationBuilder Hierarchy { get; }

        IGeneralAnimationBuilder General { get; }

		IEventAnimationBuilder Event { get; }

		IReelEngineAnimationBuilder ReelEngine { get; }

		IMoveAnimationBuilder Move { get; }

        IPositionAnimationBuilder Position { get; }

		IRotationAnimationBuilder Rotation { get; }
		
        ISoundAnimationBuilder Sound { get; }

        IStateAnimationBuilder State { get; }

        ITextAnimationBuilder Text { get; }

		IButtonAnimationBuilder Button { get; }

		IWheelAnimationBuilder Wheel { get; }

		IProgressBarAnimationBuilder ProgressBar { get; }

		IRenderTargetAnimationBuilder RenderTarget { get; }

		IImageAnimationBuilder Image { get; }

		IScaleAnimationBuilder Scale { get; }

		IDrawAnimationBuilder Draw { get; }

		/// <summary>
		/// Group's Series() and Parallel() open a group that End() closes, as the group builder's
		/// own doc comments describe, so those calls pair up in a chain ending here.
		/// </summary>
		Monosyne.Actions.Interval.AbstractIntervalAction Build();

    }
}
