// The program's own class, written from its callers: a picker minigame's animations from a start, a click and a response
// animation builder.
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    /// <summary>
    /// Sends each of the three picker animation requests to its own builder, so a machine can mix
    /// builders per phase, such as an empty start, an empty click and a timed response. The view
    /// holder and dto reach the chosen builder unchanged.
    /// </summary>
    public class DefaultPickerMinigameActionSource : IPickerMinigameActionSource
    {
        /// <summary>
        /// Each builder is set once in the constructor and serves one phase for the object's
        /// lifetime.
        /// </summary>
        private readonly IPickerMinigameStartAnimationBuilder _startAnimationBuilder;
        private readonly IPickerMinigameClickAnimationBuilder _clickAnimationBuilder;
        private readonly IPickerMinigameResponseAnimationBuilder _responseAnimationBuilder;

        /// <summary>
        /// No argument is checked for null here, so a null builder fails only when its phase is
        /// built or when Initialize runs.
        /// </summary>
        public DefaultPickerMinigameActionSource(IPickerMinigameStartAnimationBuilder startAnimationBuilder,
            IPickerMinigameClickAnimationBuilder clickAnimationBuilder, IPickerMinigameResponseAnimationBuilder responseAnimationBuilder)
        {
            _startAnimationBuilder = startAnimationBuilder;
            _clickAnimationBuilder = clickAnimationBuilder;
            _responseAnimationBuilder = responseAnimationBuilder;
        }

        public AbstractIntervalAction BuildStartAnimation(IPickerMinigameViewHolder viewHolder, PickerStartMinigameDto startMinigameDto)
        {
            return _startAnimationBuilder.Build(viewHolder, startMinigameDto);
        }

        /// <summary>
        /// The click phase gets only the index of the picked item, not a dto, since nothing from
        /// the server is needed yet.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(IPickerMinigameViewHolder viewHolder, int selectedItemIndex)
        {
            return _clickAnimationBuilder.Build(viewHolder, selectedItemIndex);
        }

        /// <summary>
        /// The response phase gets the click dto that the data builder made from the server's click
        /// response.
        /// </summary>
        public AbstractIntervalAction BuildResponseAnimation(IPickerMinigameViewHolder viewHolder, PickerClickMinigameDto clickMinigameDto)
        {
            return _responseAnimationBuilder.Build(viewHolder, clickMinigameDto);
        }

        /// <summary>
        /// All three builders get the same context object, in the order start, click, response.
        /// </summary>
        public void Initialize(IPickerMinigameActionInitializeContext context)
        {
            _startAnimationBuilder.Initialize(context);
            _clickAnimationBuilder.Initialize(context);
            _responseAnimationBuilder.Initialize(context);
        }
    }
}
