/*
 * Shows a two-die roll animation loaded from a scene file. InitializeComponents finds the
 * dice_anim node and, inside it, the left and right die nodes. DicesPlayAnimation first sets both
 * faces by posting "Number_N" events, then awaits the "play" event and returns the animation to
 * its default state. The per-face methods post the same events directly to a single die, for faces
 * one to six.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Content;
using SF.Common.UI;
using BRITEVEX.SlotSnakes.Dice.Models;

namespace BRITEVEX.SlotSnakes.Dice.View
{
    [SceneResource(RelativePath: @"SlotSnakesModule/game_0/dice/scene.object",
        UsageType: ScreenConstructor.ByFilePath)]
    public class SlotSnakeDicesView : UIControlV3
    {
        private CancellationTokenSource _cancellationTokenSource;
        
        public ControlNode _dice_anim;
        public ControlNode _diceOnBoardRight;
        public ControlNode _diceOnBoardLeft;

        public SlotSnakeDicesView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
        }

        /// <summary>
        /// Builds each event name from the value, e.g. rightValue 4 gives "Number_4"; the per-face
        /// methods below cover the values 1 to 6.
        /// </summary>
        private void SetDicesValue(int leftValue, int rightValue)
        {
            _diceOnBoardRight.PostStateMachineEvent($"Number_{rightValue}");
            _diceOnBoardLeft.PostStateMachineEvent($"Number_{leftValue}");
        }
        /// <summary>
        /// Sets both faces, then awaits the "play" event with the caller's token; Dice_anim_Default
        /// runs only after that await completes, so if the await throws, the reset to default is
        /// skipped.
        /// </summary>
        public async Task DicesPlayAnimation(int leftValue, int rightValue, CancellationToken token)
        {
            _cancellationTokenSource = new CancellationTokenSource();
            
            SetDicesValue(leftValue, rightValue);
            await _dice_anim.PostStateMachineEventAsync("play", token);
            Dice_anim_Default();
        }
        
        public void Dice_anim_Default()
        {
            _dice_anim.PostStateMachineEvent("default");
        }
        /// <summary>
        /// Posts "play" without waiting for it; DicesPlayAnimation uses the async form instead and
        /// follows it with a reset.
        /// </summary>
        public void Dice_anim_Play()
        {
            _dice_anim.PostStateMachineEvent("play");
        }

        public void DiceOnBoardRight_Number1()
        {
            _diceOnBoardRight.PostStateMachineEvent("Number_1");
        }

        public void DiceOnBoardRight_Number2()
        {
            _diceOnBoardRight.PostStateMachineEvent("Number_2");
        }

        public void DiceOnBoardRight_Number3()
        {
            _diceOnBoardRight.PostStateMachineEvent("Number_3");
        }

        public void DiceOnBoardRight_Number4()
        {
            _diceOnBoardRight.PostStateMachineEvent("Number_4");
        }

        public void DiceOnBoardRight_Number5()
        {
            _diceOnBoardRight.PostStateMachineEvent("Number_5");
        }

        public void DiceOnBoardRight_Number6()
        {
            _diceOnBoardRight.PostStateMachineEvent("Number_6");
        }

        public void DiceOnBoardLeft_Number1()
        {
            _diceOnBoardLeft.PostStateMachineEvent("Number_1");
        }

        public void DiceOnBoardLeft_Number2()
        {
            _diceOnBoardLeft.PostStateMachineEvent("Number_2");
        }

        public void DiceOnBoardLeft_Number3()
        {
            _diceOnBoardLeft.PostStateMachineEvent("Number_3");
        }

        public void DiceOnBoardLeft_Number4()
        {
            _diceOnBoardLeft.PostStateMachineEvent("Number_4");
        }

        public void DiceOnBoardLeft_Number5()
        {
            _diceOnBoardLeft.PostStateMachineEvent("Number_5");
        }

        public void DiceOnBoardLeft_Number6()
        {
            _diceOnBoardLeft.PostStateMachineEvent("Number_6");
        }



        protected override void InitializeComponents()
        {
            // Both die nodes are looked up through _dice_anim rather than the scene root, so they
            // have to be found after this assignment.
            _dice_anim = this._sceneObject.FindById<ControlNode>("dice_anim");

            _diceOnBoardRight = this._dice_anim.FindById<ControlNode>("DiceOnBoardRight");

            _diceOnBoardLeft = this._dice_anim.FindById<ControlNode>("DiceOnBoardLeft");

            base.InitializeComponents();
        }
    }
}
