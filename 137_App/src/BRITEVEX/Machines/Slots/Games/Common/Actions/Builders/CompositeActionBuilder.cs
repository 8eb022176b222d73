// The machines' action builders (BRITEVEX.Machines.Slots.Games.Common.Actions.Builders), written from their callers: a parallel, series or quick
// series builder over the spin's features (FeaturesEventDto): feature actions are added only when the feature is available.
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.Builders
{
    /// <summary>
    /// Wraps a plain builder and forwards every IActionBuilder call to it. Only the feature-aware
    /// methods read the features, which may be null.
    /// </summary>
    public class CompositeActionBuilder : ICompositeActionBuilder
    {
        private readonly IActionBuilder _builder;
        private readonly FeaturesEventDto _featuresEventDto;

        /// <summary>
        /// Private, so the three static factories are the only way to create one, each pairing a
        /// fresh inner builder with the features.
        /// </summary>
        private CompositeActionBuilder(IActionBuilder builder, FeaturesEventDto featuresEventDto)
        {
            _builder = builder;
            _featuresEventDto = featuresEventDto;
        }

        public static ICompositeActionBuilder CreateParallelActionBuilder(FeaturesEventDto featuresEventDto) =>
            new CompositeActionBuilder(ParallelActionBuilder.CreateActionBuilder(), featuresEventDto);

        public static ICompositeActionBuilder CreateSeriesActionBuilder(FeaturesEventDto featuresEventDto) =>
            new CompositeActionBuilder(SeriesActionBuilder.CreateActionBuilder(), featuresEventDto);

        /// <summary>
        /// The quick series form builds a single added action as it is, without a series around it.
        /// </summary>
        public static ICompositeActionBuilder CreateQuickSeriesActionBuilder(FeaturesEventDto featuresEventDto) =>
            new CompositeActionBuilder(QuickSeriesActionBuilder.CreateActionBuilder(), featuresEventDto);

        /// <summary>
        /// Null features count as no feature available, so every feature-gated add is skipped
        /// rather than throwing.
        /// </summary>
        private bool IsFeatureAvailable(string featureId) => _featuresEventDto != null && _featuresEventDto.IsFeatureAvailable(featureId);

        public ICompositeActionBuilder AddIfFeatureAvailable(string featureId, AbstractIntervalAction action)
        {
            if (IsFeatureAvailable(featureId))
                _builder.Add(action);
            return this;
        }

        public ICompositeActionBuilder AddActionIfFeatureAvailable(string featureId, AbstractIntervalAction action) =>
            AddIfFeatureAvailable(featureId, action);

        public ICompositeActionBuilder AddSetIfFeatureAvailable(string featureId, string animationId)
        {
            // The feature's animation is looked up only when the feature is available. If the
            // lookup yields null, a parallel or quick series inner builder drops it.
            if (IsFeatureAvailable(featureId))
                _builder.Add(_featuresEventDto.GetAnimationById(featureId, animationId));
            return this;
        }

        public ICompositeActionBuilder AddIfAnyFeatureAvailable(string[] featureIds, AbstractIntervalAction action)
        {
            if (_featuresEventDto != null && _featuresEventDto.IsAnyFeatureAvailable(featureIds))
                _builder.Add(action);
            return this;
        }

        public ICompositeActionBuilder AddAnimationSetIfFeatureAvailable(string featureId, string animationId) =>
            AddSetIfFeatureAvailable(featureId, animationId);

        public void Add(AbstractIntervalAction action) => _builder.Add(action);

        public void Add(IReadOnlyCollection<AbstractIntervalAction> actions) => _builder.Add(actions);

        public void AddIf(bool condition, AbstractIntervalAction action) => _builder.AddIf(condition, action);

        public void AddIf(bool condition, IReadOnlyCollection<AbstractIntervalAction> actions) => _builder.AddIf(condition, actions);

        /// <summary>
        /// A composite argument is unwrapped so that the inner builders meet directly. When both
        /// derive from ActionBuilderBase, the other's actions move in one by one and then run in
        /// this builder's mode: for example, two actions from a parallel builder appended to a
        /// quick series one play in turn.
        /// </summary>
        public void AppendBuilder(IActionBuilder actionBuilder) =>
            _builder.AppendBuilder(actionBuilder is CompositeActionBuilder composite ? composite._builder : actionBuilder);

        /// <summary>
        /// For an inner builder derived from ActionBuilderBase, building does not clear it, so each
        /// call joins the same actions again.
        /// </summary>
        public AbstractIntervalAction Build() => _builder.Build();

        public AbstractIntervalAction Build(params AbstractIntervalAction[] actions) => _builder.Build(actions);

        public AbstractIntervalAction Build(List<AbstractIntervalAction> actions) => _builder.Build(actions);
    }
}
