/*
 * Builds animation actions for a map screen from the UI model and the map configuration, using a
 * builder that nests series and parallel groups. Scene objects are addressed by names made from
 * art numbers: item_N for locations, point_from_to_level and point_N for path points, way_from_to
 * for paths, and chips_static_N slots for tickets. The larger methods, such as the open-map,
 * after-bonus and taxi animations, embed the smaller ones through General.Custom, so every helper
 * returns a finished action, even an empty one. Each Group.Parallel or Group.Series call must be
 * closed by a matching Group.End, in nesting order. The only shared state is the static short
 * formatter.
 */
using System;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Newtonsoft.Json;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.MyDearPuppyMap.UI.Configuration;
using BRITEVEX.MyDearPuppyMap.UI.Models;
using BRITEVEX.ProgressMap.Dto;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.MyDearPuppyMap.UI.View.LucyCasino
{
    using AnimationBuilder = global::BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public static class LucyCasinoMapSelectionActionSource
    {
        /// <summary>
        /// Returns an empty series unless tickets increased. Otherwise it runs three steps in
        /// order: reset every ticket slot to default, fill slots 1..k with the active tickets other
        /// than the bonus's own ticket, then fly that ticket into slot k+1. Example: if two tickets
        /// have a level above zero and one of them is the bonus ticket, k is 1, slot 1 shows the
        /// other ticket, and the chip flies to holder_2 and lands in chips_static_2.
        /// </summary>
        public static AbstractIntervalAction PlayTicketAnimation(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, IMapUIConfiguration mapViewConfiguration, bool ticketHasIncreased, string bonusType)
        {
            var builder = AnimationBuilder.CreateSeries(container);

            // An empty series is still built, so callers can embed the result unconditionally.
            if (!ticketHasIncreased)
            {
                return builder.Build();
            }

            builder
                .Group.Parallel()
                ;

            for (var i = 0; i < uiModel.TicketsModel.TicketsDto.Count; i++)
            {
                var state = $"chips_static_{i + 1}";
                builder
                    .State.ChangeState(state, "default")
                    ;
            }

            builder
                .Group.End()
                ;

            builder
                .Group.Parallel()
                ;

            var ticket = LucyCasinoMapUIConstants.BonusOfTickets[bonusType];
            // The bonus's own ticket is excluded here, so it is absent from the static slots and
            // appears only through the fly-and-land step below.
            var activeTickets = uiModel.TicketsModel.TicketsDto.Where(t => t.Level > 0 && t.Type != ticket).ToArray();
            for (var i = 0; i < activeTickets.Length; i++)
            {
                var state = LucyCasinoMapUIConstants.LocationsOfTicketsName[activeTickets[i].Type];
                var stateName = $"chips_static_{i + 1}";
                builder
                    .State.ChangeState(stateName, state)
                    ;
            }

            builder
                .Group.End()
                ;

            var currentState = LucyCasinoMapUIConstants.TicketStateOfBonus[bonusType];
            // Maps the bonus type to a location name and then to that location's art number,
            // giving the item that plays "collecting".
            var stateName2 = $"item_{mapViewConfiguration.LocationArtNumbers[LucyCasinoMapUIConstants.BonusTypeOfBonusMap[bonusType]]}";
            // The flying chip is first placed at the bonus's pin, then moved to the holder one
            // past the last filled slot. The landing state is set after a short delay, and
            // chips_fly is reset to default at the end.
            builder
                .Position.ChangePosition("chips_fly", $"{currentState}_pin")
                .State.ChangeState(stateName2, "collecting")
                .General.Delay(350)
                .State.ChangeState("chips_fly", $"{currentState}_fly")
                .Move.MoveToObjectWithDuration("chips_fly", $"holder_{activeTickets.Length + 1}", 900)
                .General.Delay(130)
                .State.ChangeState($"chips_static_{activeTickets.Length + 1}", $"{currentState}_landing")
                .General.Delay(1200)
                .State.ChangeState("chips_fly", "default")
                ;

            return builder.Build();
        }

        /// <summary>
        /// Runs in parallel. If no ticket has a level above zero, it resets all slots to default;
        /// otherwise it fills slots 1..k in ticket order with lower-cased location state names. In
        /// that case slots after k are left untouched.
        /// </summary>
        public static AbstractIntervalAction RestoreTickets(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel)
        {
            var builder = AnimationBuilder.CreateParallel(container);
            var activeTickets = uiModel.TicketsModel.TicketsDto.Where(t => t.Level > 0).ToArray();
            // ToArray never yields null, so in practice this only catches the empty case.
            if (activeTickets.IsNullOrEmpty())
            {
                for (var i = 0; i < uiModel.TicketsModel.TicketsDto.Count; i++)
                {
                    var stateName = $"chips_static_{i + 1}";
                    builder
                        .State.ChangeState(stateName, "default")
                        ;
                }
            }
            else
            {
                for (var i = 0; i < activeTickets.Length; i++)
                {
                    var state = LucyCasinoMapUIConstants.LocationsOfTicketsName[activeTickets[i].Type].ToLower();
                    var stateName = $"chips_static_{i + 1}";
                    builder
                        .State.ChangeState(stateName, state)
                        ;
                }
            }

            return builder.Build();
        }

        /// <summary>
        /// Sets every location item to dis_1 if visited or dis_0 if not, ignoring clickability,
        /// unlike SetLocationsStates.
        /// </summary>
        public static AbstractIntervalAction SetStaticLocationsStates(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, IMapUIConfiguration mapViewConfiguration)
        {
            var builder = AnimationBuilder.CreateParallel(container);

            foreach (var location in uiModel.Locations)
            {
                var state = location.WasVisited ? 1 : 0;
                var stateName = $"item_{mapViewConfiguration.LocationArtNumbers[location.Name]}";
                builder
                    .State.ChangeState(stateName, $"dis_{state}")
                    ;
            }

            return builder.Build();
        }

        /// <summary>
        /// Covers points 1..level on the from_to path. The point at the current level is included
        /// only when the level neither increased nor reached the maximum. Example: with level 3 and
        /// levelIncreased true, only points 1 and 2 change. With both flags false, points 1–3
        /// change. A level of zero or less changes nothing.
        /// </summary>
        public static AbstractIntervalAction SetStateBluePassedPoints(IActionFactoryContainer container, int fromArtIndex, int toArtIndex, int level,
                                                                      bool levelIncreased, bool reachedMaxLevel, string stateName)
        {
            var builder = AnimationBuilder.CreateParallel(container);

            for (var j = 1; j <= level; j++)
            {
                var pointName = $"point_{fromArtIndex}_{toArtIndex}_{j}";
                // && binds tighter than ||, so this reads j < level || (j == level &&
                // !levelIncreased && !reachedMaxLevel).
                if (j < level || j == level && !levelIncreased && !reachedMaxLevel)
                {
                    builder
                        .State.ChangeState(pointName, stateName)
                        ;
                }
            }

            return builder.Build();
        }

        /// <summary>
        /// Plays the point at the current level, the one SetStateBluePassedPoints skips when the
        /// level increased. Nothing plays once the maximum is reached.
        /// </summary>
        private static AbstractIntervalAction SetStateLastPoints(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel)
        {
            var builder = AnimationBuilder.CreateParallel(container);
            if (!uiModel.ActivePath.ReachedMaxLevel)
            {
                var pointName = $"point_{uiModel.ActivePath.FromArtIndex}_{uiModel.ActivePath.ToArtIndex}_{uiModel.ActivePath.Level}";
                builder
                    .State.ChangeState(pointName, "play")
                    ;
            }

            return builder.Build();
        }

        /// <summary>
        /// Resolves art numbers from the From/To names through the configuration. Example: from art
        /// 2 to art 5 at level 3 gives point_2_5_3. At max level it gives the destination point_5.
        /// </summary>
        public static string GetFinalPoint(MyDearPuppyMapPathModel activePath, IMapUIConfiguration mapViewConfiguration)
        {
            var fromArtIndex = mapViewConfiguration.LocationArtNumbers[activePath.From];
            var toArtIndex = mapViewConfiguration.LocationArtNumbers[activePath.To];
            var finalPoint = activePath.ReachedMaxLevel
                ? $"point_{toArtIndex}"
                : $"point_{fromArtIndex}_{toArtIndex}_{activePath.Level}";
            return finalPoint;
        }

        /// <summary>
        /// Shared by all calls; used for the average-bet text.
        /// </summary>
        private static readonly StaticFormatterShort ShortFormatter = new StaticFormatterShort("#,0");

        /// <summary>
        /// Values for which IsInsignificant is true render as an empty string, clearing the text
        /// field instead of showing a number.
        /// </summary>
        private static string GetFormattedValue(double value, bool useShortValue = false)
        {
            return value.IsInsignificant() ? string.Empty : (useShortValue ? ShortFormatter.Format(value) : value.ToCommaSeparatedString());
        }

        /// <summary>
        /// Gives the point the user item stands on before any move animation, which is one step
        /// behind when the level just increased. Examples: level 0, or level 1 with levelIncreased
        /// true, gives point_from. Level 3 increased gives point_from_to_2. Reaching the max level
        /// without an increase gives point_to. Otherwise the current level's point.
        /// </summary>
        public static string GetUserItemPointName(MyDearPuppyMapPathModel activePath)
        {
            var level = activePath.Level;
            var levelIncreased = activePath.LevelIncreased;
            if (level == 0)
            {
                return $"point_{activePath.FromArtIndex}";
            }

            if (levelIncreased)
            {
                if (level - 1 == 0)
                {
                    return $"point_{activePath.FromArtIndex}";
                }
                return $"point_{activePath.FromArtIndex}_{activePath.ToArtIndex}_{level - 1}";
            }

            if (activePath.ReachedMaxLevel)
            {
                return $"point_{activePath.ToArtIndex}";
            }

            return $"point_{activePath.FromArtIndex}_{activePath.ToArtIndex}_{level}";
        }

        /// <summary>
        /// Switches the user item to its hide variant, then waits for the map's hide state to
        /// finish.
        /// </summary>
        public static AbstractIntervalAction GetHideAnimation(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, IMapUIConfiguration mapViewConfiguration)
        {
            var builder = AnimationBuilder.CreateSeries(container);
            builder
                .State.ChangeState("userItem", CorrectStateUserItem(uiModel, mapViewConfiguration, "hide_{0}"))
                .State.WaitState("map", "hide");
            return builder.Build();
        }

        /// <summary>
        /// Does nothing without an active path or a level increase. It jumps, moves the user item
        /// to the final point, and then in parallel plays the last point after a delay while
        /// waiting for the win state. Finally it settles on the static state.
        /// </summary>
        public static AbstractIntervalAction PlayAnimationForIncreasedLevelAfterOpenMap(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, IMapUIConfiguration mapViewConfiguration)
        {
            var builder = AnimationBuilder.CreateSeries(container);

            if (uiModel.ActivePath == null || !uiModel.ActivePath.LevelIncreased)
            {
                return builder.Build();
            }

            var finalPoint = GetFinalPoint(uiModel.ActivePath, mapViewConfiguration);

            builder
                .General.Delay(500)
                .State.ChangeState("userItem", CorrectStateUserItem(uiModel, mapViewConfiguration, "jump_{0}"))
                .General.Delay(700)
                .Move.MoveToObjectWithDuration("userItem", finalPoint, 717)
                .Group.Parallel()
                .Group.Series()
                .General.Delay(500)
                .General.Custom(SetStateLastPoints(container, uiModel))
                .Group.End()
                .State.WaitState("userItem", CorrectStateUserItem(uiModel, mapViewConfiguration, "win_{0}"))
                ;

            // Closes the Parallel group; the inner Series was already closed inside the chain
            // above.
            builder.Group.End();

            builder
                .State.ChangeState("userItem", CorrectStateUserItem(uiModel, mapViewConfiguration, "static_{0}"))
                .General.Delay(500)
                ;

            return builder.Build();
        }

        /// <summary>
        /// Requires a non-null ActivePath, since it is dereferenced directly. Passed points are set
        /// static first. The move then runs after a delay, in parallel with the jump state,
        /// followed by the same last-point and win step as after opening the map.
        /// </summary>
        public static AbstractIntervalAction GetTaxiAnimation(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, IMapUIConfiguration mapViewConfiguration)
        {
            var builder = AnimationBuilder.CreateSeries(container);
            var finalPoint = GetFinalPoint(uiModel.ActivePath, mapViewConfiguration);
            builder
                .General.Custom(SetStateBluePassedPoints(container, uiModel.ActivePath.FromArtIndex, uiModel.ActivePath.ToArtIndex,
                                                         uiModel.ActivePath.Level, uiModel.ActivePath.LevelIncreased, uiModel.ActivePath.ReachedMaxLevel, "static"))
                .Sound.PlaySound("sound_bg", false)
                .General.Delay(500)
                .Group.Parallel()
                .Group.Series()
                .General.Delay(700)
                .Sound.PlaySound("jet_moves_one_position", false)
                .Move.MoveToObjectWithDuration("userItem", finalPoint, 717)
                ;

            // Closes the inner Series, so the following jump wait runs beside the delayed move
            // rather than after it.
            builder.Group.End();

            builder
                .State.WaitState("userItem", CorrectStateUserItem(uiModel, mapViewConfiguration, "jump_{0}"))
                .Group.End();

            builder
                .Group.Parallel()
                .Group.Series()
                .General.Delay(500)
                .General.Custom(SetStateLastPoints(container, uiModel))
                .Group.End()
                .State.WaitState("userItem", CorrectStateUserItem(uiModel, mapViewConfiguration, "win_{0}"))
                .Group.End();

            builder
                .State.ChangeState("userItem", CorrectStateUserItem(uiModel, mapViewConfiguration, "static_{0}"))
                .General.Delay(500)
                ;

            return builder.Build();
        }

        /// <summary>
        /// Formats mainState, such as "jump_{0}", with a variant key. With an active path, the key
        /// is the first entry for "from_to" whose value contains the current level. First throws if
        /// no entry matches. A location holding the user then overrides that key. With neither, the
        /// plain "default" is returned unformatted.
        /// </summary>
        private static string CorrectStateUserItem(
            MyDearPuppyMapUIModel uiModel,
            IMapUIConfiguration mapViewConfiguration,
            string mainState)
        {
            var stateName = "default";

            if (uiModel.ActivePath != null)
            {
                var fromArtIndex = mapViewConfiguration.LocationArtNumbers[uiModel.ActivePath.From];
                var toArtIndex = mapViewConfiguration.LocationArtNumbers[uiModel.ActivePath.To];

                var keyProgram = $"{fromArtIndex}_{toArtIndex}";

                var stateKey = LucyCasinoMapUIConstants.UserItemAdditionalStateConfiguration[keyProgram]
                    .First(v => v.Value.Contains(uiModel.ActivePath.Level))
                    .Key;

                stateName = string.Format(mainState, stateKey);
            }

            // Checked after the path, so when both exist the location's variant wins.
            var location = uiModel.Locations.FirstOrDefault(el => el.AreUserThere);

            if (location != null)
            {
                var artIndex = mapViewConfiguration.LocationArtNumbers[location.Name];
                var correctState = LucyCasinoMapUIConstants.UserItemCityPointStateConfiguration[artIndex];
                stateName = string.Format(mainState, correctState);
            }

            return stateName;
        }

        /// <summary>
        /// An empty series when the title is inactive, so callers can always embed it.
        /// </summary>
        public static AbstractIntervalAction ActivateTitle(IActionFactoryContainer container, bool titleActive)
        {
            var builder = AnimationBuilder.CreateSeries(container);
            if (titleActive)
            {
                builder
                    .State.ChangeState("title", "play")
                    ;
            }
            return builder.Build();
        }

        /// <summary>
        /// The active path takes precedence. Without it, the user item goes to point_N of the
        /// location the user is at. If there is neither, the action is empty.
        /// </summary>
        public static AbstractIntervalAction RestoreUserItemPosition(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, IMapUIConfiguration mapViewConfiguration)
        {
            var builder = AnimationBuilder.CreateParallel(container);
            if (uiModel.ActivePath != null)
            {
                var stateName = GetUserItemPointName(uiModel.ActivePath);
                builder
                    .Position.ChangePosition("userItem", stateName)
                    ;
                return builder.Build();
            }
            else
            {
                var location = uiModel.Locations.FirstOrDefault(el => el.AreUserThere);
                if (location != null)
                {
                    var artIndex = mapViewConfiguration.LocationArtNumbers[location.Name];
                    var state = $"point_{artIndex}";

                    builder
                        .Position.ChangePosition("userItem", state)
                        ;

                    return builder.Build();
                }
            }
            return builder.Build();
        }

        /// <summary>
        /// Location states combine a prefix and a visited flag. Example: a clickable, unvisited
        /// location gives up_0. With checkClickable false, every location gets dis_0 or dis_1.
        /// </summary>
        public static AbstractIntervalAction SetLocationsStates(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, IMapUIConfiguration mapViewConfiguration,
                                                                bool checkClickable = true)
        {
            var builder = AnimationBuilder.CreateParallel(container);

            foreach (var location in uiModel.Locations)
            {
                var stateFormat = checkClickable && location.Clickable
                    ? "up_{0}"
                    : "dis_{0}";
                var state = location.WasVisited ? 1 : 0;
                var artIndex = mapViewConfiguration.LocationArtNumbers[location.Name];
                var stateName = $"item_{artIndex}";
                var state1 = string.Format(stateFormat, state);

                builder
                    .State.ChangeState(stateName, state1)
                    ;

            }
            return builder.Build();
        }

        /// <summary>
        /// With an active path, it sets the passed points and the path's way to static, then the
        /// location states. Without a path, it sets location states only if the user is at some
        /// location. Otherwise it returns an empty action.
        /// </summary>
        public static AbstractIntervalAction RestoreObjectsState(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, IMapUIConfiguration mapViewConfiguration)
        {
            var builder = AnimationBuilder.CreateParallel(container);

            if (uiModel.ActivePath != null)
            {
                var state = $"way_{uiModel.ActivePath.FromArtIndex}_{uiModel.ActivePath.ToArtIndex}";

                builder
                    .General.Custom(SetStateBluePassedPoints(container, uiModel.ActivePath.FromArtIndex, uiModel.ActivePath.ToArtIndex,
                                                             uiModel.ActivePath.Level, uiModel.ActivePath.LevelIncreased, uiModel.ActivePath.ReachedMaxLevel, "static"))
                    .State.ChangeState(state, "static")
                    .General.Custom(SetLocationsStates(container, uiModel, mapViewConfiguration));
                ;

                return builder.Build();
            }

            var location = uiModel.Locations.FirstOrDefault(el => el.AreUserThere);
            if (location != null)
            {
                builder
                    .General.Custom(SetLocationsStates(container, uiModel, mapViewConfiguration));
                ;

                return builder.Build();
            }
            return builder.Build();
        }

        /// <summary>
        /// Fills the jackpot and average-bet texts in parallel. It then starts the map show
        /// animation, sets the user item's show variant and position, waits for the show to finish,
        /// and switches the map to base. The object, ticket and level-increase restores run after
        /// that, in order.
        /// </summary>
        public static AbstractIntervalAction ShowOpenMapAnimation(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, bool titleActive,
                                                                  IMapUIConfiguration mapViewConfiguration)
        {
            var builder = AnimationBuilder.CreateSeries(container);
            builder
                .Sound.PlaySound("sound_bg", false)
                .Group.Parallel()
                .Text.ChangeText("txt_jackpot", GetFormattedValue(uiModel.Jackpot))
                .Text.ChangeText("txt_averageBet", GetFormattedValue(uiModel.AverageBet, true))
                ;

            builder.Group.End();

            builder
                .State.ChangeState("map", "show")
                .State.ChangeState("userItem", CorrectStateUserItem(uiModel, mapViewConfiguration, "show_{0}"))
                .General.Custom(RestoreUserItemPosition(container, uiModel, mapViewConfiguration))
                .State.WaitState("map", "show")
                .State.ChangeState("map", "base")
                .General.Custom(ActivateTitle(container, titleActive))
                ;
               
            return builder
                    .General.Custom(RestoreObjectsState(container, uiModel, mapViewConfiguration))
                    .General.Custom(RestoreTickets(container, uiModel))
                    .General.Custom(PlayAnimationForIncreasedLevelAfterOpenMap(container, uiModel, mapViewConfiguration))
                    .Build();
        }

        /// <summary>
        /// Skips RestoreTickets when tickets increased, because PlayTicketAnimation then fills the
        /// slots itself. When they did not increase, PlayTicketAnimation is empty and
        /// RestoreTickets sets the slots.
        /// </summary>
        public static AbstractIntervalAction AnimationAfterBonus(IActionFactoryContainer container, MyDearPuppyMapUIModel uiModel, bool titleActive,
                                                                 bool ticketHasIncreased, IMapUIConfiguration mapViewConfiguration, string bonusType)
        {
            var builder = AnimationBuilder.CreateSeries(container);

            builder
                .Sound.PlaySound("sound_bg", false)
                .General.Custom(ActivateTitle(container, titleActive))
                .Group.Parallel()
                .Text.ChangeText("txt_jackpot", GetFormattedValue(uiModel.Jackpot))
                .Text.ChangeText("txt_averageBet", GetFormattedValue(uiModel.AverageBet, true));

            builder.Group.End();

            builder
                .General.Custom(RestoreObjectsState(container, uiModel, mapViewConfiguration))
                .General.Custom(PlayTicketAnimation(container, uiModel, mapViewConfiguration, ticketHasIncreased, bonusType));

            if (!ticketHasIncreased)
            {
                return builder
                    .General.Custom(RestoreTickets(container, uiModel))
                    .Build();
            }

            return builder.Build();
        }

        /// <summary>
        /// The selected path's info is serialized and re-parsed as JSON to read its from/to names.
        /// It then resets the title and sets the static location states, plays the way animation,
        /// then the destination item's animation, leaving that item at dis_1.
        /// </summary>
        public static AbstractIntervalAction SelectedPathAnimation(
            IActionFactoryContainer container,
            MyDearPuppyMapUIModel uiModel,
            MapItemDto selectedPath,
            IMapUIConfiguration mapViewConfiguration)
        {
            var selectedFromTo = JsonConvert.DeserializeObject<MyDearPuppyMapFromToDto>(selectedPath.info.ToString());
            var fromArtIndex = mapViewConfiguration.LocationArtNumbers[selectedFromTo.from];
            var toArtIndex = mapViewConfiguration.LocationArtNumbers[selectedFromTo.to];
            var pathAnim = $"way_{fromArtIndex}_{toArtIndex}";
            var locationAnim = $"item_{toArtIndex}";

            var builder = AnimationBuilder.CreateSeries(container);

            builder
                .State.ChangeState("title", "default")
                .General.Custom(SetStaticLocationsStates(container, uiModel, mapViewConfiguration))
                .State.WaitState(pathAnim, "anim")
                .State.WaitState(locationAnim, "anim_0")
                .State.ChangeState(locationAnim, "dis_1")
                ;
            return builder.Build();
        }

        /// <summary>
        /// Pairs with EnableInfoButton: sets the disabled look and makes the button untouchable.
        /// </summary>
        public static AbstractIntervalAction DisableInfoButton(IActionFactoryContainer container)
        {
            var builder = AnimationBuilder.CreateSeries(container);
            builder
                .State.ChangeState("btn_info", "dis")
                .Button.SetTouchable("btn_info", false)
                ;
            return builder.Build();
        }

        public static AbstractIntervalAction EnableInfoButton(IActionFactoryContainer container)
        {
            var builder = AnimationBuilder.CreateSeries(container);
            builder
                .State.ChangeState("btn_info", "up")
                .Button.SetTouchable("btn_info", true)
                ;
            return builder.Build();
        }
    }
}
