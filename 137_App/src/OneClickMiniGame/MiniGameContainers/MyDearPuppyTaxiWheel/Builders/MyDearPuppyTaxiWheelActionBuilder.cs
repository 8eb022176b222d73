// The puppy taxi wheel's animations (no file holds it; written from its callers, 125/WheelLucyCasinoMap's configuration
// and constants, whose scene objects it drives, in the way of the tree's other one-spin wheels).
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using Monosyne.Actions.Interval;
using OneClickMiniGame.MiniGameContainers.MyDearPuppyTaxiWheel.Model;

namespace OneClickMiniGame.MiniGameContainers.MyDearPuppyTaxiWheel.Builders
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class MyDearPuppyTaxiWheelActionBuilder : IMinigameActionBuilder<MyDearPuppyTaxiWheelStartModel, MyDearPuppyTaxiWheelClickModel>
    {
        private const string SpinButtonId = "item_0";
        private const string WheelItemId = "wheel";
        private const string TxtCollectTemplate = "txt_collect_{0}";
        private const string DisState = "dis";

        public AbstractIntervalAction BuildStartAnimation(MyDearPuppyTaxiWheelStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return ShowPreview(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildRestoreAnimation(MyDearPuppyTaxiWheelStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return ShowPreview(dto, actionFactoryContainer);
        }

        /// <summary>The spin button is disabled and the wheel spins while the server's answer is awaited.</summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            return AnimationBuilder.CreateParallel(actionFactoryContainer)
                .State.ChangeState(SpinButtonId, DisState)
                .Wheel.Start(WheelItemId)
                .Build();
        }

        public AbstractIntervalAction BuildClickResponseAnimation(MyDearPuppyTaxiWheelClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return AnimationBuilder.CreateSeries(actionFactoryContainer)
                .Wheel.Stop(WheelItemId, dto.Sector.Id)
                .Build();
        }

        /// <summary>Each segment shows the steps its sector moves; the i-th sector is the i-th segment.</summary>
        private static AbstractIntervalAction ShowPreview(MyDearPuppyTaxiWheelStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            for (var i = 0; i < dto.Sectors.Count; i++)
                builder.Text.ChangeText(string.Format(TxtCollectTemplate, i), dto.Sectors[i].Value.ToString());
            return builder.Build();
        }
    }
}
