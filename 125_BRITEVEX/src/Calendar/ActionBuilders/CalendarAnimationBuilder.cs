/*
 * Builds the calendar scene's animations as action sequences: opening a month page with its day
 * numbers and special-day markers, placing and moving the pointer, and switching a day to a new
 * state. Each public method returns a built action for the caller to run. Nodes are found in the
 * scene by string ids such as day_calendar_N, where N is a one-based day. monthId is zero-based,
 * while pinMonth is one-based. The pointer's draw order is set to 0 while the open animation is
 * built, and the action from SetPointerPosition raises it to 1000.
 */
using System;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Bezier;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.Calendar.API.Dto;
using BRITEVEX.Calendar.View;

namespace BRITEVEX.Calendar.ActionBuilders
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class CalendarAnimationBuilder
    {
        public static AbstractIntervalAction BuildOpenCalendarAnimation(
            IActionFactoryContainer actionFactoryContainer,
            bool shouldShowUpState,
            int monthId,
            DayItemDto[] specialDaysByMonth,
            bool isMiniGameAvailable,
            bool shouldPlayVo,
            ContainerNode scene,
            bool isLeapYear)
        {
            ((GameComponent) scene.BfSearch("pointer")).DrawOrder = 0;
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            var monthsFlipAnimation = scene.BfSearch<ControlNode>("pages");
            // Like the draw-order change above, this reset happens while the animation is being
            // built, before any step of the series plays.
            monthsFlipAnimation.PostStateMachineEvent("default");
            animationBuilder.General.Custom(new FuncIntervalAction(() =>
            {
                SetDaysInformation(monthId, specialDaysByMonth, monthsFlipAnimation, isLeapYear);
            }));
            // The flip state encodes direction and month, so shouldShowUpState true with monthId 3
            // gives show_up_3.
            var changeStateToUp = shouldShowUpState ? "show_up_{0}" : "show_down_{0}";
            animationBuilder.State.ChangeState("pages", string.Format(changeStateToUp, monthId), false);
            animationBuilder.General.Delay(420);
            // After the flip, pages_0 must settle in its static state before it gets the same day
            // data, since it is filled separately from pages.
            animationBuilder.State.WaitState("pages_0", string.Format("static_{0}", monthId));
            animationBuilder.General.Custom(
                      new FuncIntervalAction(() => { SetDaysInformation(monthId, specialDaysByMonth, scene.BfSearch<ControlNode>("pages_0"), isLeapYear); }));
            // With no mini game, pages goes to its static state. With a mini game, only the
            // pointer is switched to static.
            if (!isMiniGameAvailable)
            {
                animationBuilder.State.ChangeState("pages", string.Format("static_{0}", monthId), false);
            }
            else
            {
                animationBuilder.State.ChangeState("pointer", "static", false);
            }
            if (shouldPlayVo)
            {
                if (isMiniGameAvailable)
                {
                    // Random.Next(4) gives 0 to 3, so one of four nodes, VO_mini_game_0 to
                    // VO_mini_game_3, plays.
                    var vo = string.Format("VO_mini_game_{0}", new Random().Next(4));
                    animationBuilder.State.ChangeState(vo, "play", false);
                }
                else
                {
                    // Every one of the twelve month voice nodes gets a state. Names are one-based,
                    // so monthId 0 plays VO_month_1 and the other eleven are set to default.
                    for (int i = 0; i <= 11; i++)
                    {
                        var cmd = i == monthId ? "play" : "default";
                        animationBuilder.State.ChangeState(string.Format("VO_month_{0}", i + 1),
                            cmd, false);
                    }
                }
            }

            return animationBuilder.Build();
        }

        private static void SetDaysInformation(int monthId, DayItemDto[] specialDaysByMonth,
            ControlNode pages, bool isLeapYear)
        {
            // monthId indexes the day-count table directly, so it is zero-based. The loop then
            // fills days 1 to that month's count.
            var daysCountInMonths = isLeapYear ? CalendarUIConstants.DaysCountInMonthLeapYear : CalendarUIConstants.DaysCountInMonth;
            for (int i = 0; i < daysCountInMonths[monthId]; i++)
            {
                var day = i + 1;
                var dayControlNode = pages.FindById<ControlNode>(string.Format("day_calendar_{0}", day));
                var labels = dayControlNode.FindByType<BitmapTextNode>();
                // The default and empty resets are posted once per text label rather than once per
                // day. gameMania and showGirl are expected to exist, while frameShine may be
                // missing.
                foreach (var label in labels)
                {
                    label.TextRenderer.Text = day.ToString();
                    pages.BfSearch<ControlNode>(string.Format("day_calendar_{0}", day)).PostStateMachineEvent("default");
                    var eventFrameShineOnChar = dayControlNode.FindById<ControlNode>("frameShine");
                    eventFrameShineOnChar?.PostStateMachineEvent("empty");
                    dayControlNode.FindById<ControlNode>("gameMania").PostStateMachineEvent("empty");
                    dayControlNode.FindById<ControlNode>("showGirl").PostStateMachineEvent("empty");
                }
            }

            // This runs after the reset loop so that special-day states override the defaults just
            // posted.
            SetFeaturesAnimation(specialDaysByMonth, pages);
        }

        private static void SetFeaturesAnimation(DayItemDto[] specialDaysByMonth, ControlNode pages)
        {
            foreach (var daySpecial in specialDaysByMonth)
            {
                var dayControlNode = pages.FindById<ControlNode>(string.Format("day_calendar_{0}", daySpecial.dayOfMonth));
                // Days with no matching node on this page are skipped.
                if (dayControlNode == null)
                    continue;
                foreach (var feature in daySpecial.features)
                {
                    // Here break and continue both move on to the next feature, since nothing
                    // follows the switch. Unlisted feature strings are ignored.
                    switch (feature)
                    {
                        case "SUNDAY":
                        case "BLUE":
                        case "GREEN":                        
                            pages.BfSearch<ControlNode>(
                                string.Format("day_calendar_{0}", daySpecial.dayOfMonth))
                                .PostStateMachineEvent(CalendarUIConstants.SpecialDayStateMapping[feature]);
                            break;
                        
                        case "YELLOW":
                        case "PURPLE":
                        case "RED":
                            pages.BfSearch<ControlNode>(string.Format("day_calendar_{0}", daySpecial.dayOfMonth))
                                .PostStateMachineEvent(CalendarUIConstants.SpecialDayStateMapping[feature]);
                            // Yellow, purple and red days also light their frameShine child, if
                            // present, but only when userEvent is set.
                            if (!daySpecial.userEvent)
                            {
                                continue;
                            }
                            var eventFrameShineOnChar = dayControlNode.FindById<ControlNode>("frameShine");
                            eventFrameShineOnChar?.PostStateMachineEvent("frameShine");
                            continue;
                        
                        case "MANIA":
                            // MANIA changes only the gameMania child, which must exist, and leaves
                            // the day's own state as it is.
                            dayControlNode.FindById<ControlNode>("gameMania")
                                .PostStateMachineEvent("label");
                            continue;
                    }
                }
            }
        }

        public static AbstractIntervalAction SetPointerPosition(IActionFactoryContainer actionFactoryContainer, int monthId,
            int pinMonth, int pinDayOfMonthId, ContainerNode scene)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
                
            // With monthId 4 and pinMonth 5, the pointer goes to
            // pin_day_calendar_{pinDayOfMonthId}. Any other month moves it to world position
            // (-200, -200) with zero duration.
            if (((monthId + 1) == pinMonth))
            {
                animationBuilder.Position.ChangePosition("pointer", String.Format("pin_day_calendar_{0}",
                    pinDayOfMonthId), true);
            }
            else
            {
                animationBuilder.Move.MoveToWorldPositionWithDuration("pointer", new Vector2D(-200, -200), 0);
            }
            // Raises the pointer's draw order to 1000 once it is positioned, replacing the 0 set
            // when the open animation was built.
            animationBuilder.General.Custom(
                new FuncIntervalAction(() =>
                {
                    ((GameComponent)scene.BfSearch("pointer")).DrawOrder = 1000;
                }));
            return animationBuilder.Build();
        }
        
        public static AbstractIntervalAction BezierMoveAction(int startPointId, ControlNode pointer,
            Vector2D startPointPosition, Vector2D destinationPointPosition)
        {
            var moveAction = new BezierReferenceMoveActionBuilder(pointer,
                startPointPosition, destinationPointPosition, 500);
            // First is const, second for height point. 
            var middlePointBezierParam = new Vector2D(0.6f, 20);
                
                // A rightward move selects the other middle-point height. For example, start X 100
                // and destination X 300 give -200, so (0.6, -50) is used; equal or leftward moves
                // keep (0.6, 20).
                if ((startPointPosition.X - destinationPointPosition.X) < 0)
                {
                // Move with jump to the right on points distance
                    middlePointBezierParam = new Vector2D(0.6f, -50);
                }

                moveAction.WithParams(middlePointBezierParam);
                return moveAction.Build();
        }

        public static AbstractIntervalAction FinishMovePointer(IActionFactoryContainer actionFactoryContainer, int pinDayOfMonthId)
        {
            // In this parallel group, the pointer snaps to the pin while a nested series waits for
            // its finish_move and then win_pin states.
            var animationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            animationBuilder.Position.ChangePosition("pointer", string.Format("pin_day_calendar_{0}", pinDayOfMonthId),
                true);
            animationBuilder.Group.Series();
            animationBuilder.State.WaitState("pointer", "finish_move");
            animationBuilder.State.WaitState("pointer", "win_pin");
            animationBuilder.Group.End();
            return animationBuilder.Build();
        }
        
        public static AbstractIntervalAction UpdateDayWithNewState(IActionFactoryContainer actionFactoryContainer, int pinDayOfMonthId, string winState)
        {
            // The state change and the wait run together, so the action ends once the day node has
            // reached winState.
            var animationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            animationBuilder.State.ChangeState(string.Format("day_calendar_{0}", pinDayOfMonthId), winState, false);
            animationBuilder.State.WaitState(string.Format("day_calendar_{0}", pinDayOfMonthId), winState);
            return animationBuilder.Build();
        }
    }
}
