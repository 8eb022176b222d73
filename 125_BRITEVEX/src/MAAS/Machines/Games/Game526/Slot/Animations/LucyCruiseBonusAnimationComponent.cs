/*
 * Builds the action series played around the general win lines for the bonus. Before the win lines
 * it plays the bonus icon sound, then the Start, Show and Play sets of the
 * CustomAnticipatorFeatureId feature, with a WaitWatermarksToEndFeature start between Show and
 * Play. After the win lines it plays the Hide and End sets. Each series ends with the base class
 * animation. AddConfiguration must be called before OnInitialize, because initialization reads the
 * sound id from the configuration.
 */
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Animations
{
	public class LucyCruiseBonusAnimationComponent : DataDrivenBonusAnimationComponent
	{
	    /// <summary>
	    /// Set only through AddConfiguration, so it is null until that call.
	    /// </summary>
	    private ISlotsComponents526Configuration _configuration;
	    private SoundPlayerNode _bonusIconSound;

		public LucyCruiseBonusAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent, null)
		{
		}

	    protected override void OnInitialize()
	    {
	        base.OnInitialize();

	        // Finds the container named by the configured sound id and takes its first
	        // SoundPlayerNode; First throws if none is found, so a missing sound fails during
	        // initialization rather than on the first bonus.
	        _bonusIconSound = GameEnvironment.Sounds
	            .BfSearch<ContainerNode>(_configuration.BonusIconSoundId)
	            .FindByType<SoundPlayerNode>()
	            .First();
	    }

	    public void AddConfiguration(ISlotsComponents526Configuration configuration)
	    {
	        _configuration = configuration;
	    }

	    protected override AbstractIntervalAction GetFeatureAnimationBeforeGeneralWinLines()
		{
			var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            builder.Add(new PlaySoundAction(_bonusIconSound));

            builder.AddSetIfFeatureAvailable("CustomAnticipatorFeatureId", "Start Set");
		    builder.AddSetIfFeatureAvailable("CustomAnticipatorFeatureId", "Show Set");
		    // Sits in the series between the Show and Play sets, so Play starts only once this
		    // action has finished.
		    builder.Add(new StartFeatureAction("WaitWatermarksToEndFeature", 0, GameEnvironment.SlotEventDispatcher, null));
		    builder.AddSetIfFeatureAvailable("CustomAnticipatorFeatureId", "Play Set");

            // The base animation is appended last, so it runs only after all the anticipator sets
            // above.
            builder.Add(base.GetFeatureAnimationBeforeGeneralWinLines());

			return builder.Build();
		}

		protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
		{
			var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.AddSetIfFeatureAvailable("CustomAnticipatorFeatureId", "Hide Set");
            builder.AddSetIfFeatureAvailable("CustomAnticipatorFeatureId", "End Set");
            // As before the win lines, the base animation follows the Hide and End sets.
            builder.Add(base.GetFeatureAnimationAfterGeneralWinLines());

            return builder.Build();
		}
	}
}
