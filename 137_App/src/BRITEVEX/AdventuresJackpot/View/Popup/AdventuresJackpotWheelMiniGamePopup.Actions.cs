// Written from the popup's own code (its other partial is in no file): the scene's node lookups, the wedge tables, the
// actions InitActions fills in, the play button's handler and the scene's named state events, after 125's saga jackpot
// wheel, which has the same nodes and is built the same way. Guessed: the root node's id, the wheel looks by priority
// (the adventure's difficulty 1, 2, 3: one, two or all three jackpots, as the jackpot panel reads it), and the state
// names, which are the saga wheel's.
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
        /// <summary>
        /// Fills the scene fields the popup uses, each under a node found before it (the saga jackpot wheel's scene
        /// has the same nodes; the root's id follows its field's name), then hands over to the base setup.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The root container is looked up on the scene object, and every later lookup searches
            // under it or under a node filled in above. The order of these assignments therefore
            // matters: a node has to be assigned before any line that searches under it, because a
            // parent field read before its own assignment is still null.
            _slotoQuestJackpot = _sceneObject.FindById<ContainerNode>("slotoQuestJackpot");
            _bgContainer = _slotoQuestJackpot.FindById<ContainerNode>("bgContainer");
            _wheel = _slotoQuestJackpot.FindById<ControlNode>("wheel");
            _circle_1 = _slotoQuestJackpot.FindById<ContainerNode>("circle_1");
            _circle_2 = _slotoQuestJackpot.FindById<ContainerNode>("circle_2");
            _circle_3 = _slotoQuestJackpot.FindById<ContainerNode>("circle_3");
            // Only the fourth circle is typed as a RenderStatesNode; the first three are
            // ContainerNodes. The fourth circle holds a single wedge, wedge_0, looked up further
            // down.
            _circle_4 = _slotoQuestJackpot.FindById<RenderStatesNode>("circle_4");
            _btn = _slotoQuestJackpot.FindById<ButtonNode>("btn");
            _soundBtn = _slotoQuestJackpot.FindById<ControlNode>("soundBtn");
            _glowWedge = _slotoQuestJackpot.FindById<ControlNode>("glowWedge");
            _noJackpot = _slotoQuestJackpot.FindById<ControlNode>("noJackpot");
            _cursorC1 = _slotoQuestJackpot.FindById<ControlNode>("cursorC1");
            _soundBg = _slotoQuestJackpot.FindById<ControlNode>("soundBg");
            _soundsC1 = _slotoQuestJackpot.FindById<ControlNode>("soundsC1");
            _soundsC2 = _slotoQuestJackpot.FindById<ControlNode>("soundsC2");
            _soundsC3 = _slotoQuestJackpot.FindById<ControlNode>("soundsC3");
            // Wedges 12 to 15 exist only on the first circle, so their fields carry no circle
            // prefix. Taken together, the first circle has 16 wedges (0 to 15), the second 12 (0
            // to 11), the third 8 (0 to 7) and the fourth 1.
            _wedge_15 = _circle_1.FindById<ContainerNode>("wedge_15");
            _wedge_14 = _circle_1.FindById<ContainerNode>("wedge_14");
            _wedge_13 = _circle_1.FindById<ContainerNode>("wedge_13");
            _wedge_12 = _circle_1.FindById<ContainerNode>("wedge_12");
            // The colour rim is searched under the first circle, not under the root. SetWheelState
            // posts every wheel look to this node as well as to the wheel.
            _colorRim = _circle_1.FindById<ControlNode>("colorRim");
            // The jp container is searched under the glow wedge node, which is why _glowWedge has
            // to be filled first.
            _jp = _glowWedge.FindById<ContainerNode>("jp");
            // Wedge ids such as "wedge_11" repeat from circle to circle. Each lookup is therefore
            // scoped to its own circle node, and the field name joins the circle and the wedge so
            // that the two results stay apart.
            _circle_1wedge_11 = _circle_1.FindById<ContainerNode>("wedge_11");
            _circle_2wedge_11 = _circle_2.FindById<ContainerNode>("wedge_11");
            _circle_1wedge_10 = _circle_1.FindById<ContainerNode>("wedge_10");
            _circle_2wedge_10 = _circle_2.FindById<ContainerNode>("wedge_10");
            _circle_1wedge_9 = _circle_1.FindById<ContainerNode>("wedge_9");
            _circle_2wedge_9 = _circle_2.FindById<ContainerNode>("wedge_9");
            _circle_1wedge_8 = _circle_1.FindById<ContainerNode>("wedge_8");
            _circle_2wedge_8 = _circle_2.FindById<ContainerNode>("wedge_8");
            _circle_1wedge_7 = _circle_1.FindById<ContainerNode>("wedge_7");
            _circle_2wedge_7 = _circle_2.FindById<ContainerNode>("wedge_7");
            _circle_3wedge_7 = _circle_3.FindById<ContainerNode>("wedge_7");
            _circle_1wedge_6 = _circle_1.FindById<ContainerNode>("wedge_6");
            _circle_2wedge_6 = _circle_2.FindById<ContainerNode>("wedge_6");
            _circle_3wedge_6 = _circle_3.FindById<ContainerNode>("wedge_6");
            _circle_1wedge_5 = _circle_1.FindById<ContainerNode>("wedge_5");
            _circle_2wedge_5 = _circle_2.FindById<ContainerNode>("wedge_5");
            _circle_3wedge_5 = _circle_3.FindById<ContainerNode>("wedge_5");
            _circle_1wedge_4 = _circle_1.FindById<ContainerNode>("wedge_4");
            _circle_2wedge_4 = _circle_2.FindById<ContainerNode>("wedge_4");
            _circle_3wedge_4 = _circle_3.FindById<ContainerNode>("wedge_4");
            _circle_1wedge_3 = _circle_1.FindById<ContainerNode>("wedge_3");
            _circle_2wedge_3 = _circle_2.FindById<ContainerNode>("wedge_3");
            _circle_3wedge_3 = _circle_3.FindById<ContainerNode>("wedge_3");
            _circle_1wedge_2 = _circle_1.FindById<ContainerNode>("wedge_2");
            _circle_2wedge_2 = _circle_2.FindById<ContainerNode>("wedge_2");
            _circle_3wedge_2 = _circle_3.FindById<ContainerNode>("wedge_2");
            _circle_1wedge_1 = _circle_1.FindById<ContainerNode>("wedge_1");
            _circle_2wedge_1 = _circle_2.FindById<ContainerNode>("wedge_1");
            _circle_3wedge_1 = _circle_3.FindById<ContainerNode>("wedge_1");
            _circle_1wedge_0 = _circle_1.FindById<ContainerNode>("wedge_0");
            _circle_2wedge_0 = _circle_2.FindById<ContainerNode>("wedge_0");
            _circle_3wedge_0 = _circle_3.FindById<ContainerNode>("wedge_0");
            _circle_4wedge_0 = _circle_4.FindById<ContainerNode>("wedge_0");
            // Each wedge's static reward node is found under its wedge by one shared name
            // constant. This list covers all 37 wedges, including the fourth circle's single
            // wedge.
            _circle_1wedge_15rewardWedge = _wedge_15.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_14rewardWedge = _wedge_14.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_13rewardWedge = _wedge_13.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_12rewardWedge = _wedge_12.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_11rewardWedge = _circle_1wedge_11.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_10rewardWedge = _circle_1wedge_10.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_9rewardWedge = _circle_1wedge_9.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_8rewardWedge = _circle_1wedge_8.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_7rewardWedge = _circle_1wedge_7.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_6rewardWedge = _circle_1wedge_6.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_5rewardWedge = _circle_1wedge_5.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_4rewardWedge = _circle_1wedge_4.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_3rewardWedge = _circle_1wedge_3.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_2rewardWedge = _circle_1wedge_2.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_1rewardWedge = _circle_1wedge_1.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_1wedge_0rewardWedge = _circle_1wedge_0.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_1rewardWedge = _circle_2wedge_1.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_0rewardWedge = _circle_2wedge_0.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_11rewardWedge = _circle_2wedge_11.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_10rewardWedge = _circle_2wedge_10.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_9rewardWedge = _circle_2wedge_9.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_8rewardWedge = _circle_2wedge_8.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_7rewardWedge = _circle_2wedge_7.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_6rewardWedge = _circle_2wedge_6.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_5rewardWedge = _circle_2wedge_5.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_4rewardWedge = _circle_2wedge_4.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_3rewardWedge = _circle_2wedge_3.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_2wedge_2rewardWedge = _circle_2wedge_2.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_3wedge_7rewardWedge = _circle_3wedge_7.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_3wedge_6rewardWedge = _circle_3wedge_6.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_3wedge_5rewardWedge = _circle_3wedge_5.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_3wedge_4rewardWedge = _circle_3wedge_4.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_3wedge_3rewardWedge = _circle_3wedge_3.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_3wedge_2rewardWedge = _circle_3wedge_2.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_3wedge_1rewardWedge = _circle_3wedge_1.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_3wedge_0rewardWedge = _circle_3wedge_0.FindById<ControlNode>(RewardWedgeNodeName);
            _circle_4wedge_0rewardWedge = _circle_4wedge_0.FindById<ControlNode>(RewardWedgeNodeName);
            // The reward text nodes cover only the first three circles, 36 wedges in all; the
            // fourth circle's wedge gets no text field.
            _circle_1wedge_15rewardTxt = _wedge_15.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_14rewardTxt = _wedge_14.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_13rewardTxt = _wedge_13.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_12rewardTxt = _wedge_12.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_11rewardTxt = _circle_1wedge_11.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_10rewardTxt = _circle_1wedge_10.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_9rewardTxt = _circle_1wedge_9.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_8rewardTxt = _circle_1wedge_8.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_7rewardTxt = _circle_1wedge_7.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_6rewardTxt = _circle_1wedge_6.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_5rewardTxt = _circle_1wedge_5.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_4rewardTxt = _circle_1wedge_4.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_3rewardTxt = _circle_1wedge_3.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_2rewardTxt = _circle_1wedge_2.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_1rewardTxt = _circle_1wedge_1.FindById<ControlNode>(RewardTextNode);
            _circle_1wedge_0rewardTxt = _circle_1wedge_0.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_1rewardTxt = _circle_2wedge_1.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_0rewardTxt = _circle_2wedge_0.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_11rewardTxt = _circle_2wedge_11.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_10rewardTxt = _circle_2wedge_10.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_9rewardTxt = _circle_2wedge_9.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_8rewardTxt = _circle_2wedge_8.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_7rewardTxt = _circle_2wedge_7.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_6rewardTxt = _circle_2wedge_6.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_5rewardTxt = _circle_2wedge_5.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_4rewardTxt = _circle_2wedge_4.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_3rewardTxt = _circle_2wedge_3.FindById<ControlNode>(RewardTextNode);
            _circle_2wedge_2rewardTxt = _circle_2wedge_2.FindById<ControlNode>(RewardTextNode);
            _circle_3wedge_7rewardTxt = _circle_3wedge_7.FindById<ControlNode>(RewardTextNode);
            _circle_3wedge_6rewardTxt = _circle_3wedge_6.FindById<ControlNode>(RewardTextNode);
            _circle_3wedge_5rewardTxt = _circle_3wedge_5.FindById<ControlNode>(RewardTextNode);
            _circle_3wedge_4rewardTxt = _circle_3wedge_4.FindById<ControlNode>(RewardTextNode);
            _circle_3wedge_3rewardTxt = _circle_3wedge_3.FindById<ControlNode>(RewardTextNode);
            _circle_3wedge_2rewardTxt = _circle_3wedge_2.FindById<ControlNode>(RewardTextNode);
            _circle_3wedge_1rewardTxt = _circle_3wedge_1.FindById<ControlNode>(RewardTextNode);
            _circle_3wedge_0rewardTxt = _circle_3wedge_0.FindById<ControlNode>(RewardTextNode);
            // The dynamic placeholder containers sit inside the reward nodes found above, so those
            // must be filled first. As with the text nodes, the fourth circle's wedge gets no
            // placeholder field here.
            _circle_1wedge_15rewardWedgerewardWedgePlaceholder = _circle_1wedge_15rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_14rewardWedgerewardWedgePlaceholder = _circle_1wedge_14rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_13rewardWedgerewardWedgePlaceholder = _circle_1wedge_13rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_12rewardWedgerewardWedgePlaceholder = _circle_1wedge_12rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_11rewardWedgerewardWedgePlaceholder = _circle_1wedge_11rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_10rewardWedgerewardWedgePlaceholder = _circle_1wedge_10rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_9rewardWedgerewardWedgePlaceholder = _circle_1wedge_9rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_8rewardWedgerewardWedgePlaceholder = _circle_1wedge_8rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_7rewardWedgerewardWedgePlaceholder = _circle_1wedge_7rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_6rewardWedgerewardWedgePlaceholder = _circle_1wedge_6rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_5rewardWedgerewardWedgePlaceholder = _circle_1wedge_5rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_4rewardWedgerewardWedgePlaceholder = _circle_1wedge_4rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_3rewardWedgerewardWedgePlaceholder = _circle_1wedge_3rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_2rewardWedgerewardWedgePlaceholder = _circle_1wedge_2rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_1rewardWedgerewardWedgePlaceholder = _circle_1wedge_1rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_1wedge_0rewardWedgerewardWedgePlaceholder = _circle_1wedge_0rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_1rewardWedgerewardWedgePlaceholder = _circle_2wedge_1rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_0rewardWedgerewardWedgePlaceholder = _circle_2wedge_0rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_11rewardWedgerewardWedgePlaceholder = _circle_2wedge_11rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_10rewardWedgerewardWedgePlaceholder = _circle_2wedge_10rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_9rewardWedgerewardWedgePlaceholder = _circle_2wedge_9rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_8rewardWedgerewardWedgePlaceholder = _circle_2wedge_8rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_7rewardWedgerewardWedgePlaceholder = _circle_2wedge_7rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_6rewardWedgerewardWedgePlaceholder = _circle_2wedge_6rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_5rewardWedgerewardWedgePlaceholder = _circle_2wedge_5rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_4rewardWedgerewardWedgePlaceholder = _circle_2wedge_4rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_3rewardWedgerewardWedgePlaceholder = _circle_2wedge_3rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_2wedge_2rewardWedgerewardWedgePlaceholder = _circle_2wedge_2rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_3wedge_7rewardWedgerewardWedgePlaceholder = _circle_3wedge_7rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_3wedge_6rewardWedgerewardWedgePlaceholder = _circle_3wedge_6rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_3wedge_5rewardWedgerewardWedgePlaceholder = _circle_3wedge_5rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_3wedge_4rewardWedgerewardWedgePlaceholder = _circle_3wedge_4rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_3wedge_3rewardWedgerewardWedgePlaceholder = _circle_3wedge_3rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_3wedge_2rewardWedgerewardWedgePlaceholder = _circle_3wedge_2rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_3wedge_1rewardWedgerewardWedgePlaceholder = _circle_3wedge_1rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            _circle_3wedge_0rewardWedgerewardWedgePlaceholder = _circle_3wedge_0rewardWedge.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            // Each text node holds two amount nodes, found by separate name constants: the coins
            // amount node (these 36 lines) and the gems amount node (the next 36). SetTextOnWedge
            // picks between these two names by the wedge's type.
            _circle_1wedge_15rewardTxtrewardTxtCoins = _circle_1wedge_15rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_14rewardTxtrewardTxtCoins = _circle_1wedge_14rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_13rewardTxtrewardTxtCoins = _circle_1wedge_13rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_12rewardTxtrewardTxtCoins = _circle_1wedge_12rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_11rewardTxtrewardTxtCoins = _circle_1wedge_11rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_10rewardTxtrewardTxtCoins = _circle_1wedge_10rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_9rewardTxtrewardTxtCoins = _circle_1wedge_9rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_8rewardTxtrewardTxtCoins = _circle_1wedge_8rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_7rewardTxtrewardTxtCoins = _circle_1wedge_7rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_6rewardTxtrewardTxtCoins = _circle_1wedge_6rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_5rewardTxtrewardTxtCoins = _circle_1wedge_5rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_4rewardTxtrewardTxtCoins = _circle_1wedge_4rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_3rewardTxtrewardTxtCoins = _circle_1wedge_3rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_2rewardTxtrewardTxtCoins = _circle_1wedge_2rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_1rewardTxtrewardTxtCoins = _circle_1wedge_1rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_0rewardTxtrewardTxtCoins = _circle_1wedge_0rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_1rewardTxtrewardTxtCoins = _circle_2wedge_1rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_0rewardTxtrewardTxtCoins = _circle_2wedge_0rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_11rewardTxtrewardTxtCoins = _circle_2wedge_11rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_10rewardTxtrewardTxtCoins = _circle_2wedge_10rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_9rewardTxtrewardTxtCoins = _circle_2wedge_9rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_8rewardTxtrewardTxtCoins = _circle_2wedge_8rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_7rewardTxtrewardTxtCoins = _circle_2wedge_7rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_6rewardTxtrewardTxtCoins = _circle_2wedge_6rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_5rewardTxtrewardTxtCoins = _circle_2wedge_5rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_4rewardTxtrewardTxtCoins = _circle_2wedge_4rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_3rewardTxtrewardTxtCoins = _circle_2wedge_3rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_2wedge_2rewardTxtrewardTxtCoins = _circle_2wedge_2rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_3wedge_7rewardTxtrewardTxtCoins = _circle_3wedge_7rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_3wedge_6rewardTxtrewardTxtCoins = _circle_3wedge_6rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_3wedge_5rewardTxtrewardTxtCoins = _circle_3wedge_5rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_3wedge_4rewardTxtrewardTxtCoins = _circle_3wedge_4rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_3wedge_3rewardTxtrewardTxtCoins = _circle_3wedge_3rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_3wedge_2rewardTxtrewardTxtCoins = _circle_3wedge_2rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_3wedge_1rewardTxtrewardTxtCoins = _circle_3wedge_1rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_3wedge_0rewardTxtrewardTxtCoins = _circle_3wedge_0rewardTxt.FindById<BitmapTextNode>(CoinsAmountNodeName);
            _circle_1wedge_15rewardTxtrewardTxtGems = _circle_1wedge_15rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_14rewardTxtrewardTxtGems = _circle_1wedge_14rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_13rewardTxtrewardTxtGems = _circle_1wedge_13rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_12rewardTxtrewardTxtGems = _circle_1wedge_12rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_11rewardTxtrewardTxtGems = _circle_1wedge_11rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_10rewardTxtrewardTxtGems = _circle_1wedge_10rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_9rewardTxtrewardTxtGems = _circle_1wedge_9rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_8rewardTxtrewardTxtGems = _circle_1wedge_8rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_7rewardTxtrewardTxtGems = _circle_1wedge_7rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_6rewardTxtrewardTxtGems = _circle_1wedge_6rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_5rewardTxtrewardTxtGems = _circle_1wedge_5rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_4rewardTxtrewardTxtGems = _circle_1wedge_4rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_3rewardTxtrewardTxtGems = _circle_1wedge_3rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_2rewardTxtrewardTxtGems = _circle_1wedge_2rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_1rewardTxtrewardTxtGems = _circle_1wedge_1rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_1wedge_0rewardTxtrewardTxtGems = _circle_1wedge_0rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_1rewardTxtrewardTxtGems = _circle_2wedge_1rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_0rewardTxtrewardTxtGems = _circle_2wedge_0rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_11rewardTxtrewardTxtGems = _circle_2wedge_11rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_10rewardTxtrewardTxtGems = _circle_2wedge_10rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_9rewardTxtrewardTxtGems = _circle_2wedge_9rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_8rewardTxtrewardTxtGems = _circle_2wedge_8rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_7rewardTxtrewardTxtGems = _circle_2wedge_7rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_6rewardTxtrewardTxtGems = _circle_2wedge_6rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_5rewardTxtrewardTxtGems = _circle_2wedge_5rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_4rewardTxtrewardTxtGems = _circle_2wedge_4rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_3rewardTxtrewardTxtGems = _circle_2wedge_3rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_2wedge_2rewardTxtrewardTxtGems = _circle_2wedge_2rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_3wedge_7rewardTxtrewardTxtGems = _circle_3wedge_7rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_3wedge_6rewardTxtrewardTxtGems = _circle_3wedge_6rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_3wedge_5rewardTxtrewardTxtGems = _circle_3wedge_5rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_3wedge_4rewardTxtrewardTxtGems = _circle_3wedge_4rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_3wedge_3rewardTxtrewardTxtGems = _circle_3wedge_3rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_3wedge_2rewardTxtrewardTxtGems = _circle_3wedge_2rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_3wedge_1rewardTxtrewardTxtGems = _circle_3wedge_1rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            _circle_3wedge_0rewardTxtrewardTxtGems = _circle_3wedge_0rewardTxt.FindById<BitmapTextNode>(GemsAmountNodeName);
            // The base setup runs only after every field above is assigned, so anything it
            // triggers already sees filled fields.
            base.InitializeComponents();
        }

        /// <summary>
        /// Gives one wedge its look, an optional dynamic image handler and an optional amount text.
        /// circleIndex is zero-based into _allWedgesOnCircles, so 0 is the scene's circle_1.
        /// wedgeIndex must fit that circle: 0..15, 0..11, 0..7 or 0. For example, SetDataOnWedge(1,
        /// 3, Coins, "500") addresses _circle_2wedge_3 and registers the image handler under the
        /// key "wedgeImage_1_3".
        /// </summary>
        public void SetDataOnWedge(int circleIndex, int wedgeIndex, CommunalJackpotWedgeType type, string rewardText)
        {
            // The jagged array is built by InitWedgeContainers, which has to have run first. An
            // index outside the ranges above throws IndexOutOfRangeException.
            var wedge = _allWedgesOnCircles[circleIndex][wedgeIndex];

            // The nodes are searched again under the wedge instead of read from the cached fields.
            // If a wedge has no static reward node, the call ends here, and its text is not set
            // either.
            ControlNode wedgeRewardStaticNode = wedge.FindById<ControlNode>(RewardWedgeNodeName);
            if (wedgeRewardStaticNode == null)
                return;

            ContainerNode wedgeRewardDynamicContainer = wedgeRewardStaticNode.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            // The image handler is registered only when the placeholder container exists. It
            // captures both nodes, so a later image stream can switch the static node and fill the
            // container.
            if (wedgeRewardDynamicContainer != null)
            {
                // The dictionary indexer replaces any handler already stored under this key, so
                // calling again for the same wedge keeps only the newest one.
                _customGraphicAssetsHandlers[$"wedgeImage_{circleIndex}_{wedgeIndex}"] =
                    e => HandleRewardDynamicImage(e, wedgeRewardStaticNode, wedgeRewardDynamicContainer);
            }

            // A type missing from the table posts no look event, but the text step below still
            // runs. All ten types that InitActions lists have an entry.
            if (_wedgeActions.ContainsKey(type))
            {
                // The event's parameter is the state name taken from the table; for example, Major
                // sends "majorJp".
                wedgeRewardStaticNode.StateMachine.SendEvent(new ParamEvent<string>(_wedgeActions[type]));
            }

            // The text node is looked up whether or not the look event was sent. The fourth
            // circle's wedge has a reward node but, in the fields above, no text node of its own.
            ControlNode textNode = wedge.FindById<ControlNode>(RewardTextNode);
            if (textNode != null)
            {
                SetTextOnWedge(type, textNode, rewardText);
            }
        }

        /// <summary>
        /// Writes the amount text for Coins and Gems wedges only. Any other type, or a null or
        /// empty text, returns with the node untouched, so it keeps whatever state and text it had
        /// before. For example, (Minor, "100") does nothing, while (Gems, "25") sends the gems
        /// action and writes "25" into the gems amount node.
        /// </summary>
        private void SetTextOnWedge(CommunalJackpotWedgeType type, ControlNode textNode, string rewardText)
        {
            if ((type != CommunalJackpotWedgeType.Coins && type != CommunalJackpotWedgeType.Gems) ||
                string.IsNullOrEmpty(rewardText))
                return;

            // One Coins-or-Gems test chooses both the action sent here and the amount node looked
            // up below, so the event and the written text always refer to the same currency.
            textNode.StateMachine.SendEvent(new ParamEvent<string>(type == CommunalJackpotWedgeType.Coins
                ? TextRewardNodeCoinsActionName
                : TextRewardNodeGemsActionName));

            var textAmountNode = textNode.FindById<BitmapTextNode>(type == CommunalJackpotWedgeType.Coins
                ? CoinsAmountNodeName
                : GemsAmountNodeName);
            if (textAmountNode != null)
            {
                // The text is written exactly as passed; no formatting of the amount happens here.
                textAmountNode.TextLineRenderer.Text = rewardText;
            }
        }

        /// <summary>
        /// Builds the circle-by-wedge lookup that SetDataOnWedge indexes. Outer index 0..3 stands
        /// for the scene's circles 1..4, and the inner order follows the wedge numbers, so the
        /// inner index equals the number in the wedge's id. The array copies the field values
        /// present when it is built, so it has to be built after InitializeComponents has filled
        /// them; built earlier, it would hold nulls.
        /// </summary>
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

        /// <summary>
        /// Fills the lookup tables that map wedge types and circle numbers to scene state-event
        /// names. SetDataOnWedge reads _wedgeActions, so this has to run before any wedge data is
        /// set.
        /// </summary>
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

            // Only the three jackpot wedge types have an animation event name; any other type is
            // absent from this table.
            _jackpotWedgeActions = new Dictionary<CommunalJackpotWedgeType, string>
            {
                { CommunalJackpotWedgeType.Minor, "anim_minor_jp" },
                { CommunalJackpotWedgeType.Major, "anim_major_jp" },
                { CommunalJackpotWedgeType.Grand, "anim_grand_jp" }
            };

            // These keys are 1 to 3, unlike the glow table below, which is keyed 0 to 2. Key 1
            // sets the wheel and its rim to "minor", key 3 to "grand"; any other key is not in the
            // table.
            _circleActions = new Dictionary<int, Action>
            {
                { 1, () => SetWheelState("minor") },
                { 2, () => SetWheelState("major") },
                { 3, () => SetWheelState("grand") }
            };

            // These actions post to the noJackpot node, not to the glow wedge. For example, key 2
            // posts "three".
            _glowCircleActions = new Dictionary<int, Action>
            {
                { 0, () => _noJackpot.PostStateMachineEvent("one") },
                { 1, () => _noJackpot.PostStateMachineEvent("two") },
                { 2, () => _noJackpot.PostStateMachineEvent("three") }
            };

            // There are three tick event names, indexed 0 to 2; index 3 is outside the array.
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

        /// <summary>
        /// Runs on the play button's click; Dispose removes it from _btn.Clicked. The background
        /// sound switches to spinBg first, then the button hides and its sound turns on, and only
        /// then does the spin logic start. Nothing in this file shows the button again.
        /// </summary>
        private void OnPlayClicked()
        {
            // The button is hidden so a second press cannot start another spin.
            _soundBg.PostStateMachineEvent("spinBg");
            _btn.Hidden = true;
            _soundBtn.PostStateMachineEvent("on");
            // Called last, so the hidden button and the started sounds are already in place when
            // the spin logic runs.
            PlayButtonClicked();
        }

        /// <summary>
        /// The static node is first switched to its placeholder state, then the stream's image is
        /// added into the dynamic container. The order means the default art is swapped out before
        /// the new image appears. ComponentRemoveMode.Dispose is passed with the image.
        /// </summary>
        private void HandleRewardDynamicImage(Stream stream, ControlNode defaultNode, ContainerNode dynamicNode)
        {
            defaultNode.StateMachine.SendEvent(new ParamEvent<string>(RewardPlaceHolderActionName));
            stream.AddCustomImage(dynamicNode, ComponentRemoveMode.Dispose);
        }

        /// <summary>
        /// The click handler is removed and Disposing runs only on the disposing path. The base
        /// Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a handler with -= leaves the event unchanged when that handler is not
                // attached.
                _btn.Clicked -= OnPlayClicked;
                Disposing();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each of the wrappers that follow posts one fixed event name to one node, and takes no
        /// arguments and returns nothing. The first circle's sound node receives only "off" here.
        /// </summary>
        private void SoundsC1_Off() => _soundsC1.PostStateMachineEvent("off");

        /// <summary>
        /// The first circle's cursor has two events, "static" here and "anim" in the next wrapper.
        /// </summary>
        private void CursorC1_Static() => _cursorC1.PostStateMachineEvent("static");

        private void CursorC1_Anim() => _cursorC1.PostStateMachineEvent("anim");

        /// <summary>
        /// The glow wedge events are "one", "two" and "tree"; the names are posted as written.
        /// </summary>
        private void GlowWedge_One() => _glowWedge.PostStateMachineEvent("one");

        private void GlowWedge_Two() => _glowWedge.PostStateMachineEvent("two");

        private void GlowWedge_Tree() => _glowWedge.PostStateMachineEvent("tree");

        /// <summary>
        /// Posts spinBgOff to the same _soundBg node that OnPlayClicked sends spinBg to.
        /// </summary>
        private void SoundBg_SpinBgOff() => _soundBg.PostStateMachineEvent("spinBgOff");

        /// <summary>
        /// The second and third circles' sound nodes both receive "spin", each through its own
        /// wrapper.
        /// </summary>
        private void SoundsC2_Spin() => _soundsC2.PostStateMachineEvent("spin");

        private void SoundsC3_Spin() => _soundsC3.PostStateMachineEvent("spin");
    }
}
