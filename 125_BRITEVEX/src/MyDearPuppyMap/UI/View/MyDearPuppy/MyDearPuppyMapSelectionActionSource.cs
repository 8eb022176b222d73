/*
 * Builds the animation actions for a progress-map screen. Each method returns an
 * AbstractIntervalAction made by an AnimationBuilder from the action factory container it is
 * given. The small helpers set states, positions or text on named clips such as ticket, item_N,
 * point_..., userItem, map, title and btn_info. They derive clip names from the UI model and from
 * the location art numbers in the map configuration. ShowOpenMapAnimation and AnimationAfterBonus
 * chain those helpers through Custom steps in a series, and that order decides when positions,
 * states and jumps happen. No state is kept between calls; everything comes from the arguments.
 */
namespace BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy
{
    using Newtonsoft.Json;
    using SF.Common.Utils;
    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Implementation.Builders;
    using BRITEVEX.MyDearPuppyMap.UI.Configuration;
    using BRITEVEX.MyDearPuppyMap.UI.Models;
    using BRITEVEX.ProgressMap.Dto;
    using System.Linq;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;

    /// <summary>
    /// Action for Start animations.
    /// </summary>
    public static class MyDearPuppyMapSelectionActionSource
    {
        /// <summary>
        /// Plays the ticket animation for MyDearPuppy.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="uiModel">The UI model.</param>
        /// <param name="ticketHasIncreased">if set to <c>true</c> [ticket has increased].</param>
        /// <returns></returns>
        public static AbstractIntervalAction PlayTicketAnimation(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, bool ticketHasIncreased)
        {
            // Uses a series builder so the completed animation, when added, waits until the ticket
            // animation has finished.
            var animationBuilder = AnimationBuilder.CreateSeries(container);

            // Only tickets with Level above zero count. The count minus one is the index of the
            // newest ticket; for example, three such tickets give index 2 and the state
            // "ticket_2".
            var existingTickets = uiModel.TicketsModel.TicketsDto.Where(p => p.Level > 0).ToList();

            // When the ticket count did not rise, the builder gets no steps and the built action
            // is empty.
            if (ticketHasIncreased)
            {
                // With no qualifying tickets this index is -1, which yields "ticket_-1".
                var latestLevel = existingTickets.Count - 1;

                var stateName = $"ticket_{latestLevel}";

                animationBuilder.State.WaitState("ticket", stateName);

                // Index 4 is the fifth ticket, so the completed animation is also played and
                // waited for after it.
                if (latestLevel == 4)
                {
                    animationBuilder.State.WaitState("ticket", "completed");
                }
            }

            return animationBuilder.Build();
        }

        /// <summary>
        /// Restores the tickets.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="uiModel">The UI model.</param>
        /// <returns></returns>
        public static AbstractIntervalAction RestoreTickets(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel)
        {
            // Sets a single resting state on the ticket clip, so the parallel builder holds
            // exactly one step.
            var animationBuilder = AnimationBuilder.CreateParallel(container);

            var existingTickets = uiModel.TicketsModel.TicketsDto.Where(p => p.Level > 0).ToList();

            // Stays "default" when no ticket has Level above zero.
            var stateName = "default";

            if (!existingTickets.IsNullOrEmpty())
            {
                var latestLevel = existingTickets.Count - 1;

                // The fifth ticket uses "completed_static" instead of a numbered state; for
                // example, two tickets give "ticket_1_static".
                if (latestLevel == 4)
                {
                    stateName = "completed_static";
                }
                else
                {
                    stateName = $"ticket_{latestLevel}_static";
                }

            }

            // Runs on every path, so the ticket clip always ends in a static or default state,
            // never in a playing one.
            animationBuilder.State.ChangeState("ticket", stateName);

            return animationBuilder.Build();
        }

        /// <summary>
        /// Sets the static locations states.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="uiModel">The UI model.</param>
        /// <param name="mapViewConfiguration">The map view configuration.</param>
        /// <returns></returns>
        public static AbstractIntervalAction SetStaticLocationsStates(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, IMapUIConfiguration mapViewConfiguration)
        {
            // Uses a parallel builder so every location clip switches at the same moment.
            var animationBuilder = AnimationBuilder.CreateParallel(container);

            foreach (var uiLocationModel in uiModel.Locations)
            {
                // A visited location gets "dis_1" and an unvisited one "dis_0". Unlike
                // SetLocationsStates, clickability is never considered here.
                var disable = uiLocationModel.WasVisited ? 1 : 0;

                // The location name is mapped to its art number, and the clip name uses that
                // number rather than the name.
                var artIndex = mapViewConfiguration.LocationArtNumbers[uiLocationModel.Name];
                var itemPointName = $"item_{artIndex}";
                var disableStateName = $"dis_{disable}";

                animationBuilder.State.ChangeState(itemPointName, disableStateName);
            }

            return animationBuilder.Build();
        }

        /// <summary>
        /// Sets the intermediate points 1 to level-1 on the way from fromArtIndex to toArtIndex.
        /// For example, from 2, to 3 and level 4 give point_2_3_1, point_2_3_2 and point_2_3_3. The
        /// point at the current level is excluded, and a level of 1 or less adds no steps.
        /// </summary>
        public static AbstractIntervalAction SetStateBluePassedPoints(IActionFactoryContainer container,
            int fromArtIndex, int toArtIndex, int level, string stateName)
        {
            var animationBuilder = AnimationBuilder.CreateParallel(container);

            for (int i = 1; i < level; i++)
            {
                var itemPointName = $"point_{fromArtIndex}_{toArtIndex}_{i}";

                animationBuilder.State.ChangeState(itemPointName, stateName);
            }

            return animationBuilder.Build();
        }

        /// <summary>
        /// Gives the point the user item should end on: the destination location's own point once
        /// the path is at its max level, otherwise the intermediate point for the current level.
        /// </summary>
        public static string GetFinalPoint(MyDearPuppyMapPathModel activePath, IMapUIConfiguration mapViewConfiguration)
        {
            // Art numbers here come from the From and To names, while GetUserItemPointName reads
            // FromArtIndex and ToArtIndex directly from the path model.
            var fromArtIndex = mapViewConfiguration.LocationArtNumbers[activePath.From];

            var toArtIndex = mapViewConfiguration.LocationArtNumbers[activePath.To];

            if (activePath.ReachedMaxLevel)
            {
                return $"point_{toArtIndex}";
            }
            return $"point_{fromArtIndex}_{toArtIndex}_{activePath.Level}";
        }

        public static string GetFormattedValue(double value)
        {
            // Insignificant values blank the label; any other value is shown comma-separated.
            return value.IsInsignificant() ? string.Empty : value.ToCommaSeparatedString();
        }

        /// <summary>
        /// Gives where the user item sits before any pending move. After a level rise it returns
        /// the previous level's point, so the jump in PlayAnimationForIncreasedLevelAfterOpenMap
        /// can move it to GetFinalPoint. For example, level 3 just raised gives point_f_t_2, and
        /// level 1 just raised gives point_f.
        /// </summary>
        public static string GetUserItemPointName(MyDearPuppyMapPathModel activePath)
        {
            var level = activePath.Level;

            var levelIncreased = activePath.LevelIncreased;

            //not activated yet
            if (level == 0)
            {
                return $"point_{activePath.FromArtIndex}";
            }

            if (levelIncreased)
            {
                //level just activated
                if (level - 1 == 0)
                {
                    return $"point_{activePath.FromArtIndex}";
                }
                //level > 1
                return $"point_{activePath.FromArtIndex}_{activePath.ToArtIndex}_{level - 1}";
            }

            //just increased to max level
            if (activePath.ReachedMaxLevel)
            {
                return $"point_{activePath.ToArtIndex}";
            }

            //all other cases
            return $"point_{activePath.FromArtIndex}_{activePath.ToArtIndex}_{level}";
        }

        public static AbstractIntervalAction GetHideAnimation(IActionFactoryContainer container)
        {
            // Hides the user item at once, then waits for the map's hide animation to complete.
            var animationBuilder = AnimationBuilder.CreateSeries(container);

            animationBuilder.State.ChangeState("userItem", "hide").State.WaitState("map", "hide");

            return animationBuilder.Build();
            
        }

        /// <summary>
        /// Plays the animation for increased level after open map.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="uiModel">The UI model.</param>
        /// <param name="mapViewConfiguration">The map view configuration.</param>
        /// <returns></returns>
        public static AbstractIntervalAction PlayAnimationForIncreasedLevelAfterOpenMap(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, IMapUIConfiguration mapViewConfiguration)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(container);

            // Without an active path or a level rise, the returned action is empty.
            if (uiModel.ActivePath != null && uiModel.ActivePath.LevelIncreased)
            {
                // RestoreUserItemPosition has already placed the item on the previous level's
                // point, so this target makes the jump cover exactly one step.
                var finalPoint = GetFinalPoint(uiModel.ActivePath, mapViewConfiguration);

                // The jump state and the timed move start together. The win state is then waited
                // out before the item returns to static.
                animationBuilder.General
                    .Delay(500)
                    .State.ChangeState("userItem", "jump")
                    .Move.MoveToObjectWithDuration("userItem", finalPoint, 333)
                    .State.WaitState("userItem", "win")
                    .State.ChangeState("userItem", "static")
                    .General.Delay(500);
            }

            return animationBuilder.Build();
        }

        /// <summary>
        /// Expects uiModel.ActivePath to be set, since its fields are read without a check.
        /// </summary>
        public static AbstractIntervalAction GetTaxiAnimation(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, IMapUIConfiguration mapViewConfiguration)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(container);

            var finalPoint = GetFinalPoint(uiModel.ActivePath, mapViewConfiguration);

            // Passed points turn static first. Inside the parallel group, the nested series delays
            // 600 and then moves the item, while the taxi state wait runs beside it. The win wait
            // and static change run only after the whole group ends.
            animationBuilder.General
                .Custom(SetStateBluePassedPoints(container, uiModel.ActivePath.FromArtIndex, uiModel.ActivePath.ToArtIndex, uiModel.ActivePath.Level, "static"))
                .Sound.PlaySound("sound_bg")
                .General.Delay(500)
                .Group.Parallel()
                .Group.Series()
                .General.Delay(600)
                .Move.MoveToObjectWithDuration("userItem", finalPoint, 800)
                .Group.End().State.WaitState("userItem", "taxi")
                .Group.End().State.WaitState("userItem", "win")
                .State.ChangeState("userItem", "static")
                .General.Delay(500);
            return animationBuilder.Build();
        }

        /// <summary>
        /// Activates the title.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="titleActive">if set to <c>true</c> [title active].</param>
        /// <returns></returns>
        public static AbstractIntervalAction ActivateTitle(IActionFactoryContainer container, bool titleActive)
        {
            // Adds nothing when the title is inactive, which gives an empty action that can still
            // be chained.
            var animationBuilder = AnimationBuilder.CreateSeries(container);
            if (titleActive)
            {
                animationBuilder.State.ChangeState("title", "play");
            }
            return animationBuilder.Build();
        }

        /// <summary>
        /// Restores the user item position.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="uiModel">The UI model.</param>
        /// <param name="mapViewConfiguration">The map view configuration.</param>
        /// <returns></returns>
        public static AbstractIntervalAction RestoreUserItemPosition(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, IMapUIConfiguration mapViewConfiguration)
        {
            // An active path takes priority. Otherwise the location flagged AreUserThere is used,
            // and if neither exists no step is added.
            var animationBuilder = AnimationBuilder.CreateParallel(container);

            if (uiModel.ActivePath != null)
            {
                var itemPointName = GetUserItemPointName(uiModel.ActivePath);

                // ChangePosition places the item directly, unlike the timed moves used in the jump
                // and taxi animations.
                animationBuilder.Position.ChangePosition("userItem", itemPointName);
                return animationBuilder.Build();
            }

            // The first location with AreUserThere wins if more than one is flagged.
            var currentLocationModel = uiModel.Locations.FirstOrDefault(el => el.AreUserThere);
            if (currentLocationModel != null)
            {
                var artIndex = mapViewConfiguration.LocationArtNumbers[currentLocationModel.Name];

                var itemPointName = $"point_{artIndex}";

                animationBuilder.Position.ChangePosition("userItem", itemPointName);
                return animationBuilder.Build();
            }

            return animationBuilder.Build();
        }


        /// <summary>
        /// Sets the locations states.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="uiModel">The UI model.</param>
        /// <param name="mapViewConfiguration">The map view configuration.</param>
        /// <param name="checkClickable">Check clickable state.</param>
        /// <returns></returns>
        public static AbstractIntervalAction SetLocationsStates(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, IMapUIConfiguration mapViewConfiguration, bool checkClickable = true)
        {
            var animationBuilder = AnimationBuilder.CreateParallel(container);

            foreach (var uiLocationModel in uiModel.Locations)
            {
                // Chooses a format template. With checkClickable on and the location clickable it
                // is "up_{0}", otherwise "dis_{0}"; for example, a clickable visited location
                // gives "up_1". Passing false makes every location use the dis states.
                var upDisableStateStatic = checkClickable && uiLocationModel.Clickable ? "up_{0}" : "dis_{0}";//up_1 or dis_1

                var disable = uiLocationModel.WasVisited ? 1 : 0;

                var artIndex = mapViewConfiguration.LocationArtNumbers[uiLocationModel.Name];
                var itemPointName = $"item_{artIndex}";
                // Fills the chosen template with the visited flag, 1 or 0.
                var disableStateName = string.Format(upDisableStateStatic, disable);

                animationBuilder.State.ChangeState(itemPointName, disableStateName);
            }

            return animationBuilder.Build();
        }

        /// <summary>
        /// Restores the state of the objects.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="uiModel">The UI model.</param>
        /// <param name="mapViewConfiguration">The map view configuration.</param>
        /// <returns></returns>
        public static AbstractIntervalAction RestoreObjectsState(IActionFactoryContainer container,
            MyDearPuppyMapUIModel uiModel, IMapUIConfiguration mapViewConfiguration)
        {
            // With an active path, the passed points and the way clip become static and the
            // location states are applied. With only a current location, just the location states
            // are applied. With neither, the action is empty and no location state is set.
            var animationBuilder = AnimationBuilder.CreateParallel(container);

            if (uiModel.ActivePath != null)
            {
                // Builds the way clip name in the same pattern as wayClipName in
                // SelectedPathAnimation, so the clip animated on selection is the one frozen here.
                var stateName = $"way_{uiModel.ActivePath.FromArtIndex}_{uiModel.ActivePath.ToArtIndex}";

                animationBuilder.General.Custom(SetStateBluePassedPoints(container, uiModel.ActivePath.FromArtIndex,
                        uiModel.ActivePath.ToArtIndex, uiModel.ActivePath.Level, "static"))
                    .State.ChangeState(stateName, "static")
                    .General.Custom(SetLocationsStates(container, uiModel, mapViewConfiguration));

                return animationBuilder.Build();
            }

            var currentLocationModel = uiModel.Locations.FirstOrDefault(el => el.AreUserThere);
            if (currentLocationModel != null)
            {
                animationBuilder.General.Custom(SetLocationsStates(container, uiModel, mapViewConfiguration));
                return animationBuilder.Build();
            }

            return animationBuilder.Build();
        }

        /// <summary>
        /// Shows the open map animation.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="uiModel">The UI model.</param>
        /// <param name="titleActive">if set to <c>true</c> [title active].</param>
        /// <param name="mapViewConfiguration">The map view configuration.</param>
        /// <returns></returns>
        public static AbstractIntervalAction ShowOpenMapAnimation(IActionFactoryContainer container,
            MyDearPuppyMapUIModel uiModel, bool titleActive, IMapUIConfiguration mapViewConfiguration)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(container);

            // The jackpot and average-bet texts change together before the map show starts.
            animationBuilder.Sound.PlaySound("sound_bg")
                .Group.Parallel()
                .Text.ChangeText("txt_jackpot", GetFormattedValue(uiModel.Jackpot))
                .Text.ChangeText("txt_averageBet", GetFormattedValue(uiModel.AverageBet))
                .Group.End()
                .State.ChangeState("map", "show")
                .State.ChangeState("userItem", "show")
                .General.Custom(RestoreUserItemPosition(container, uiModel, mapViewConfiguration))
                .State.WaitState("map", "show").State.ChangeState("map", "base")
                .General.Custom(ActivateTitle(container, titleActive))
                .General.Custom(RestoreObjectsState(container, uiModel, mapViewConfiguration))
                .General.Custom(RestoreTickets(container, uiModel))
                .General.Custom(PlayAnimationForIncreasedLevelAfterOpenMap(container, uiModel, mapViewConfiguration));
            return animationBuilder.Build();
        }

        public static AbstractIntervalAction AnimationAfterBonus(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, bool titleActive, bool ticketHasIncreased, IMapUIConfiguration mapViewConfiguration)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(container);
            // Plays the title first and skips the map show and the user item positioning.
            // PlayTicketAnimation runs before RestoreTickets, so a new ticket animates and then
            // rests in its static state.
            animationBuilder.Sound.PlaySound("sound_bg")
                .General.Custom(ActivateTitle(container, titleActive))
                .Group.Parallel()
                .Text.ChangeText("txt_jackpot", GetFormattedValue(uiModel.Jackpot))
                .Text.ChangeText("txt_averageBet", GetFormattedValue(uiModel.AverageBet))
                .Group.End()
                .General.Custom(RestoreObjectsState(container, uiModel, mapViewConfiguration))
                .General.Custom(PlayTicketAnimation(container, uiModel, ticketHasIncreased))
                .General.Custom(RestoreTickets(container, uiModel));
            return animationBuilder.Build();
        }

        /// <summary>
        /// Selected path animation.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="uiModel">The UI model.</param>
        /// <param name="selectedPath">The selected path.</param>
        /// <param name="mapViewConfiguration">The map view configuration.</param>
        /// <returns></returns>
        public static AbstractIntervalAction SelectedPathAnimation(IActionFactoryContainer container,
            MyDearPuppyMapUIModel uiModel, MapItemDto selectedPath, IMapUIConfiguration mapViewConfiguration)
        {
            // Serialises the item's info to a string and parses it as JSON to get the from and to
            // location names.
            var path = JsonConvert.DeserializeObject<MyDearPuppyMapFromToDto>(selectedPath.info.ToString());

            var fromArtIndex = mapViewConfiguration.LocationArtNumbers[path.from];
            var toArtIndex = mapViewConfiguration.LocationArtNumbers[path.to];

            // Both clip names use art numbers looked up from the parsed location names.
            var wayClipName = $"way_{fromArtIndex}_{toArtIndex}";
            var itemClipName = $"item_{toArtIndex}";

            var animationBuilder = AnimationBuilder.CreateSeries(container);
            // Resets the title and sets every location to its visited or unvisited disabled state.
            // The way animation then finishes before the destination's anim_0 starts, and the
            // destination is left on dis_1.
            animationBuilder.State.ChangeState("title", "default")
                .General.Custom(SetStaticLocationsStates(container, uiModel, mapViewConfiguration))
                .State.WaitState(wayClipName, "anim").State.WaitState(itemClipName, "anim_0")
                .State.ChangeState(itemClipName, "dis_1");

            return animationBuilder.Build();
        }

        public static AbstractIntervalAction DisableInfoButton(IActionFactoryContainer container)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(container);
            // Changes both the look and touchability, so the button appears disabled and ignores
            // touches.
            animationBuilder.State.ChangeState("btn_info", "dis")
                .Button.SetTouchable("btn_info", false);
            return animationBuilder.Build();
        }

        /// <summary>
        /// Enables the information button.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <returns></returns>
        public static AbstractIntervalAction EnableInfoButton(IActionFactoryContainer container)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(container);
            // Reverses DisableInfoButton, restoring the up state and touch input.
            animationBuilder.State.ChangeState("btn_info", "up")
                .Button.SetTouchable("btn_info", true);
            return animationBuilder.Build();
        }
    }
}
