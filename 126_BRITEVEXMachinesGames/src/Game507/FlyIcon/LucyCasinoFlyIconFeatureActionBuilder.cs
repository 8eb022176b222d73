/*
 * Builds the animation actions for the fly icon feature: a flash on each collected icon, a
 * matching stop, and an item that flies from each icon's reel position to a target object. All
 * three walk every position in every group of FlyIconInfoGroups and run the per-position sequences
 * in parallel. LucyCasinoFlyIconFeatureComponent plays the flash when the StartAnimIconEvent sent
 * by the fly action reaches it, and plays the stop action when a new spin request begins.
 */
namespace BRITEVEX.Machines.Games.Game507.FlyIcon
{
	using Monosyne.Actions.Interval;
	using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
	using BRITEVEX.AnimationBuilder.Contracts.Builders;
	using BRITEVEX.AnimationBuilder.Implementation.Builders;
	using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
	using BRITEVEX.Machines.Slots.Games.Common.Features.FlyIcon;

	public class LucyCasinoFlyIconFeatureActionBuilder : IFlyIconFeatureActionBuilder
	{
		#region Fields

		private readonly string _targetId;
		/// <summary>
		/// Duration passed to MoveToObjectWithDuration for every flying item.
		/// </summary>
		private readonly int _flyDuration;

		#endregion

		public LucyCasinoFlyIconFeatureActionBuilder(string targetId, int flyDuration)
		{
			_targetId = targetId;
			_flyDuration = flyDuration;
		}

		#region Implementation of IFlyIconFeatureActionBuilder

		/// <inheritdoc />
		public AbstractIntervalAction BuildAnimIconAction(FlyIconFeatureDto dto, IActionFactoryContainer container)
		{
			var builder = AnimationBuilder
				.CreateParallel(container);

			foreach (var info in dto.FlyIconInfoGroups)
			{
				foreach (var posInfo in info.Value)
				{
					// Each position switches its draw id to 19, plays that animation and then
					// restores its own IconId, so the cell ends up showing its original icon.
					builder
						.Group.Series()
						.ReelEngine.ChangeIconDrawId(posInfo.GameFieldIndex, posInfo.ReelIndex, posInfo.LineIndex, 19, true)
						.ReelEngine.PlayIconAnimation(posInfo.GameFieldIndex, posInfo.ReelIndex, posInfo.LineIndex, true, "")
						.ReelEngine.ChangeIconDrawId(posInfo.GameFieldIndex, posInfo.ReelIndex, posInfo.LineIndex, posInfo.IconId, true)
						.Group.End();
				}
			}

			return builder.Build();
		}

		/// <inheritdoc />
		public AbstractIntervalAction BuildStopAnimIconAction(FlyIconFeatureDto dto, IActionFactoryContainer container)
		{
			var builder = AnimationBuilder
				.CreateParallel(container);

			foreach (var info in dto.FlyIconInfoGroups)
			{
				foreach (var posInfo in info.Value)
				{
					// Stops the animation on the same positions that BuildAnimIconAction started.
					builder.ReelEngine.StopIconAnimation(posInfo.GameFieldIndex, posInfo.ReelIndex, posInfo.LineIndex, true, "");
				}
			}

			return builder.Build();
		}

		/// <inheritdoc />
		public AbstractIntervalAction BuildFlyIconAction(FlyIconFeatureDto dto, IActionFactoryContainer container)
		{
			var animationBuilder = AnimationBuilder
				.CreateParallel(container);

			foreach (var info in dto.FlyIconInfoGroups)
			{
				for (var i = 0; i < info.Value.Length; i++)
				{
					// Names are unique per group key and index: key 3 with two positions gives
					// item_3_0 and item_3_1.
					var itemName = $"item_{info.Key}_{i}";
					var posInfo = info.Value[i];
					// Only index 0 of each group sends StartAnimIconEvent and
					// ProgressiveBarSplash. Every item still sends FlyIconEnded and returns to the
					// default state.
					animationBuilder.Group
						.Series()
						.General.Custom(DispatchCustomEvent(container, i != 0, "StartAnimIconEvent"))
						.General.Delay(500)
						.Position.ChangePositionOnReels(itemName, posInfo.GameFieldIndex, posInfo.ReelIndex, posInfo.LineIndex, true)
						.Group.Parallel()
						.General.Custom(DispatchCustomEvent(container, i != 0, "ProgressiveBarSplash"))
						.State.WaitState(itemName, "show")
						.Move.MoveToObjectWithDuration(itemName, _targetId, _flyDuration)
						.Group.End()
						.Event.DispatchEvent("FlyIconEnded", null)
						.State.ChangeState(itemName, "default", false)
						.Group.End();
				}
			}

			return animationBuilder.Build();
		}


		/// <summary>
		/// When skip is true the result is an empty parallel action, so the series has the same
		/// shape for every item.
		/// </summary>
		private AbstractIntervalAction DispatchCustomEvent(IActionFactoryContainer container, bool skip, string eventId)
		{
			var builder = AnimationBuilder.CreateParallel(container);
			if (!skip)
				builder.Event.DispatchEvent(eventId, null);

			return builder.Build();
		}
		#endregion
	}
}
