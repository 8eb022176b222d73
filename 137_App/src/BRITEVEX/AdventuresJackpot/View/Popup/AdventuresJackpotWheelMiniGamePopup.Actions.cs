// Written from the popup's own code (its other partial is in no file): the wedge tables, the actions InitActions fills
// in, the play button's handler and the scene's named state events, after 125's saga jackpot wheel, which is built the
// same way. Guessed: the wheel looks by priority (the adventure's difficulty 1, 2, 3: one, two or all three jackpots, as the jackpot panel reads it),
// and the state names, which are the saga wheel's.
using System;
using System.Collections.Generic;
using System.IO;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.View.Customization;
using BRITEVEX.CommunalJackpot.API.Enum;

namespace BRITEVEX.AdventuresJackpot.View.Popup
{
    public partial class AdventuresJackpotWheelMiniGamePopup
    {
        public void SetDataOnWedge(int circleIndex, int wedgeIndex, CommunalJackpotWedgeType type, string rewardText)
        {
            var wedge = _allWedgesOnCircles[circleIndex][wedgeIndex];

            ControlNode wedgeRewardStaticNode = wedge.FindById<ControlNode>(RewardWedgeNodeName);
            if (wedgeRewardStaticNode == null)
                return;

            ContainerNode wedgeRewardDynamicContainer = wedgeRewardStaticNode.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            if (wedgeRewardDynamicContainer != null)
            {
                _customGraphicAssetsHandlers[$"wedgeImage_{circleIndex}_{wedgeIndex}"] =
                    e => HandleRewardDynamicImage(e, wedgeRewardStaticNode, wedgeRewardDynamicContainer);
            }

            if (_wedgeActions.ContainsKey(type))
            {
                wedgeRewardStaticNode.StateMachine.SendEvent(new ParamEvent<string>(_wedgeActions[type]));
            }

            ControlNode textNode = wedge.FindById<ControlNode>(RewardTextNode);
            if (textNode != null)
            {
                SetTextOnWedge(type, textNode, rewardText);
            }
        }

        private void SetTextOnWedge(CommunalJackpotWedgeType type, ControlNode textNode, string rewardText)
        {
            if ((type != CommunalJackpotWedgeType.Coins && type != CommunalJackpotWedgeType.Gems) ||
                string.IsNullOrEmpty(rewardText))
                return;

            textNode.StateMachine.SendEvent(new ParamEvent<string>(type == CommunalJackpotWedgeType.Coins
                ? TextRewardNodeCoinsActionName
                : TextRewardNodeGemsActionName));

            var textAmountNode = textNode.FindById<BitmapTextNode>(type == CommunalJackpotWedgeType.Coins
                ? CoinsAmountNodeName
                : GemsAmountNodeName);
            if (textAmountNode != null)
            {
                textAmountNode.TextLineRenderer.Text = rewardText;
            }
        }

        private void InitWedgeContainers()
        {
            _allWedgesOnCircles = new[]
            {
                new[]
                {
                    _circle_1wedge_0, _circle_1wedge_1, _circle_1wedge_2, _circle_1wedge_3, _circle_1wedge_4,
                    _circle_1wedge_5, _circle_1wedge_6, _circle_1wedge_7, _circle_1wedge_8, _circle_1wedge_9,
                    _circle_1wedge_10, _circle_1wedge_11, _wedge_12, _wedge_13, _wedge_14, _wedge_15
                },
                new[]
                {
                    _circle_2wedge_0, _circle_2wedge_1, _circle_2wedge_2, _circle_2wedge_3, _circle_2wedge_4,
                    _circle_2wedge_5, _circle_2wedge_6, _circle_2wedge_7, _circle_2wedge_8, _circle_2wedge_9,
                    _circle_2wedge_10, _circle_2wedge_11
                },
                new[]
                {
                    _circle_3wedge_0, _circle_3wedge_1, _circle_3wedge_2, _circle_3wedge_3, _circle_3wedge_4,
                    _circle_3wedge_5, _circle_3wedge_6, _circle_3wedge_7
                },
                new[] { _circle_4wedge_0 }
            };
        }

        private void InitActions()
        {
            _wedgeActions = new Dictionary<CommunalJackpotWedgeType, string>
            {
                { CommunalJackpotWedgeType.Default, "default" },
                { CommunalJackpotWedgeType.Arrow, "arrow" },
                { CommunalJackpotWedgeType.BallinkoHeat, "ballinkoHeat" },
                { CommunalJackpotWedgeType.BallinkoClassic, "ballinkoClassic" },
                { CommunalJackpotWedgeType.Coins, "coins" },
                { CommunalJackpotWedgeType.Gems, "gems" },
                { CommunalJackpotWedgeType.Cards, "cards" },
                { CommunalJackpotWedgeType.Minor, "minorJp" },
                { CommunalJackpotWedgeType.Major, "majorJp" },
                { CommunalJackpotWedgeType.Grand, "grandJp" }
            };

            _jackpotWedgeActions = new Dictionary<CommunalJackpotWedgeType, string>
            {
                { CommunalJackpotWedgeType.Minor, "anim_minor_jp" },
                { CommunalJackpotWedgeType.Major, "anim_major_jp" },
                { CommunalJackpotWedgeType.Grand, "anim_grand_jp" }
            };

            _circleActions = new Dictionary<int, Action>
            {
                { 1, () => SetWheelState("minor") },
                { 2, () => SetWheelState("major") },
                { 3, () => SetWheelState("grand") }
            };

            _glowCircleActions = new Dictionary<int, Action>
            {
                { 0, () => _noJackpot.PostStateMachineEvent("one") },
                { 1, () => _noJackpot.PostStateMachineEvent("two") },
                { 2, () => _noJackpot.PostStateMachineEvent("three") }
            };

            _tickSoundActions = new[] { "tick_one", "tick_two", "tick_three" };
        }

        /// <summary>
        /// The wheel and its colour rim show the same look.
        /// </summary>
        private void SetWheelState(string state)
        {
            _wheel.PostStateMachineEvent(state);
            _colorRim.PostStateMachineEvent(state);
        }

        private void OnPlayClicked()
        {
            // The button is hidden so a second press cannot start another spin.
            _soundBg.PostStateMachineEvent("spinBg");
            _btn.Hidden = true;
            _soundBtn.PostStateMachineEvent("on");
            PlayButtonClicked();
        }

        private void HandleRewardDynamicImage(Stream stream, ControlNode defaultNode, ContainerNode dynamicNode)
        {
            defaultNode.StateMachine.SendEvent(new ParamEvent<string>(RewardPlaceHolderActionName));
            stream.AddCustomImage(dynamicNode, ComponentRemoveMode.Dispose);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _btn.Clicked -= OnPlayClicked;
                Disposing();
            }

            base.Dispose(disposing);
        }

        private void SoundsC1_Off() => _soundsC1.PostStateMachineEvent("off");

        private void CursorC1_Static() => _cursorC1.PostStateMachineEvent("static");

        private void CursorC1_Anim() => _cursorC1.PostStateMachineEvent("anim");

        private void GlowWedge_One() => _glowWedge.PostStateMachineEvent("one");

        private void GlowWedge_Two() => _glowWedge.PostStateMachineEvent("two");

        private void GlowWedge_Tree() => _glowWedge.PostStateMachineEvent("tree");

        private void SoundBg_SpinBgOff() => _soundBg.PostStateMachineEvent("spinBgOff");

        private void SoundsC2_Spin() => _soundsC2.PostStateMachineEvent("spin");

        private void SoundsC3_Spin() => _soundsC3.PostStateMachineEvent("spin");
    }
}
