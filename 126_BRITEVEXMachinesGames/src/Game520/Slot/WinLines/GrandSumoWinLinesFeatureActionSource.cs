/*
 * Builds the win-line animations for this game. OnInitialize caches the line render object, and
 * this must happen before GetAllWinLineAnimation draws any lines. When the DTO carries expanding
 * wilds, the all-lines animation runs two tracks in parallel. One track starts the wild sound and
 * icon animations, waits, then stops them; the other draws every win line, blinks it and clears
 * it. Without expanding wilds, the base animation is used.
 */
namespace BRITEVEX.Machines.Games.Game520.Slot.WinLines
{
    #region Using directives
    using System.Collections.Generic;
    using System.Linq;

    using Linq.Extras;

    using Machines.Slots.Games.Common.Actions;
    using Machines.Slots.Games.Common.Actions.Builders;
    using Machines.Slots.Games.Common.Features.Builders.WinLines;
    using Machines.Slots.Games.Common.Features.Dto.WinLines;
    using Machines.Slots.Games.Common.Features.ExpandingWild.Dtos;
    using Machines.Slots.Games.Common.Features.FeatureEvent;

    using Monosyne.Actions;
    using Monosyne.Actions.Interval;

    using BRITEVEX.AnimationActions;

    using BRITEVEX.ReelsEngine;

    using static global::ReelsEngine.BaseGame.ActionPlans;

	#endregion

   /// <summary>
    /// Действие для линий выигрышей
    /// </summary>
    public class GrandSumoWinLinesFeatureActionSource : DefaultWinLinesFeatureActionSource
    {
		/// <summary>
		/// Pause between starting and stopping the wild sound and icon animations in the all-lines
		/// animation.
		/// </summary>
		private const int _animationDelay = 1500;

		/// <summary>
		/// Delay between lines start animation 
		/// </summary>
		private const int _linesDelay = 50;

		/// <summary>
		/// Configuration for current game.
		/// </summary>
		private readonly ISlotComponents520Configuration _configuration;

		private IReelsLinesObject _lineRenderObject;

		public GrandSumoWinLinesFeatureActionSource(
			ISlotComponents520Configuration configuration,
			int[] specialIconsWithSound = null,
            int[] tallIcons = null)
			: base(specialIconsWithSound, tallIcons)
        {
			_configuration = configuration;

		}

		protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
		{
			// The cast requires the concrete FeatureInitializeContext; any other implementation
			// throws here.
			var context = (FeatureInitializeContext)featureInitializeContext;
			_lineRenderObject = context.LineRenderObject;

			base.OnInitialize(featureInitializeContext);
		}

		protected override bool ShouldSetWinLineIconId(int iconId, int targetId)
		{
			// An icon id of -1, or a target that is any of the three configured wild ids, makes
			// the base set the win-line icon id.
			return iconId == -1 || 
				targetId == _configuration.WildIconIndex ||
				targetId == _configuration.WildIconBgExpandedIndex ||
				targetId == _configuration.WildIconFsExpandedIndex;

		}

		protected override List<int> GetSoundlessIconIndexes()
		{
			// An empty list leaves no icon id marked as soundless.
			return new List<int>();
		}

		protected override AbstractIntervalAction GetAllWinLineAnimation(WinLineDto winLineDto)
		{
			// The cast requires the DTO to come from the game's data builder; a plain WinLineDto
			// throws.
			GrandSumoWinLineDto dto = (GrandSumoWinLineDto)winLineDto;
			if (dto.ExpandingIndexes.IsNullOrEmpty() == false)
			{
				IActionBuilder parallelActionBuilder = ParallelActionBuilder.CreateActionBuilder();

				IActionBuilder iconActions = SeriesActionBuilder.CreateActionBuilder();

				PlayedLines(winLineDto, dto, iconActions);

				iconActions.Add(new DelayAction(_animationDelay));

				// The stop pass repeats the same selection as the start pass, so it stops exactly
				// the icons and sound that were started.
				PlayedLines(winLineDto, dto, iconActions, true);

				parallelActionBuilder.Add(iconActions.Build());

				// Runs alongside the icon track, so line drawing begins after the short lines
				// delay without waiting for the icon animations.
				parallelActionBuilder.Add(new SeriesAction(
					new DelayAction(_linesDelay), Line.AddLinesToDraw(_lineRenderObject, winLineDto.AnimationAllLinesDataItem.LinesBatch), 
					new GeneralWinBlinkAction(_lineRenderObject, (float)winLineDto.LineConfigInfo.BlinkDuration, winLineDto.LineConfigInfo.BlinkIterations), Line.ClearLines(_lineRenderObject)));

				return parallelActionBuilder.Build();
			}
			else
			{
				return base.GetAllWinLineAnimation(winLineDto);
			}
		}

		/// <summary>
		/// Создает действия для начала, или остановки анимаций линий
		/// </summary>
		/// <param name="winLineDto">Данные для выигрышных линий</param>
		/// <param name="dto">Данные для выигрышных линий в Gran Sumo</param>
		/// <param name="iconActions">Построитель действий для иконок</param>
		/// <param name="stopAnimation">true - для остановки анимаций, false - для начала анимации</param>
		private void PlayedLines(WinLineDto winLineDto, GrandSumoWinLineDto dto, IActionBuilder iconActions, bool stopAnimation = false)
		{
			// Local to each call, so the start and stop passes choose reels independently yet
			// identically.
			List<int> playedReels = new List<int>();

			iconActions.Add(stopAnimation? Sounds.Stop(ReelEngine.IconModel.GetIconSound(_configuration.WildIconIndex)) : Sounds.Play(ReelEngine.IconModel.GetIconSound(_configuration.WildIconIndex)));

			foreach (ExpandingWildDto wildItem in dto.ExpandingIndexes)
			{
				var iconsDataItems = wildItem.ReplacedIconFromTo.Values.OrderBy(m => m.LineIndex).ToList();

				if (iconsDataItems.Any())
				{
					var firstDataItem = iconsDataItems.First();
					// Only the first expanding wild met on each reel adds an action; later wilds
					// on the same reel are skipped.
					if (playedReels.Contains(firstDataItem.ReelIndex) == false)
					{

						//Помечаем что первый барабан в котором сыграли анимации - проигран
						playedReels.Add(firstDataItem.ReelIndex);

						//Добавляем анимации иконок барабана в последовательность
						if (stopAnimation)
						{
							iconActions.Add(Line.StopAnimationOnIcon(ReelEngine, firstDataItem.ReelIndex, firstDataItem.LineIndex, winLineDto.AnimationName));
						}
						else
						{
							iconActions.Add(Line.StartAnimationOnIcon(ReelEngine, firstDataItem.ReelIndex, firstDataItem.LineIndex, winLineDto.AnimationName));
						}
					}
				}
			}
		}
    }
}
