/*
 * Wraps one small animated card scene, loaded from the resource named in its attribute, and drives
 * it by posting named events to the card node's state machine. InitializeComponents looks up the
 * card node and its CardHolder child, and every card method depends on that lookup having run. The
 * sound node is optional and is supplied separately through AddSoundNode.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using System.Threading.Tasks;
using Monosyne.Ext;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.View.Animation
{
    [SceneResource("SlotoCardsVer2/Popups/LegacyCardsPackage/sceneSmallCardAnim.object")]
    public class AnimatedCard : UIControlV3
    {
        /// <summary>
        /// IsInnerCircle, CardId and IsAce are plain public fields that PackageAnimator reads to
        /// choose inner-circle delays and ace effects for this card.
        /// </summary>
        public bool IsInnerCircle;
        public int CardId;
        public bool IsAce;
        private ControlNode _soundNode;
        public ControlNode _card;
        public ContainerNode _cardHolder;
        public ContainerNode CardContainer => _cardHolder;

        public AnimatedCard(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        public Task ShowAppearanceOneCard(string soundId)
        {
            // The sound event is posted only when a sound node has been added. The returned task
            // comes from the card's own state machine event.
            _soundNode?.PostStateMachineEvent(soundId);
            return _card.PostStateMachineEventAsync("ShowAppearanceOneCard");
        }

        public void AddSoundNode(ControlNode soundNode)
        {
            _soundNode = soundNode;
        }

        public void Card_ShowStaticCard()
        {
            _card.PostStateMachineEvent("ShowStaticCard");
        }

        public void Card_ShowAppearanceOneCard()
        {
            _card.PostStateMachineEvent("ShowAppearanceOneCard");
        }

        public void Card_HideCard()
        {
            _card.PostStateMachineEvent("HideCard");
        }

        protected override void InitializeComponents()
        {
            _card = _sceneObject.FindById<ControlNode>("card");
            _cardHolder = _card.FindById<ContainerNode>("CardHolder");

            base.InitializeComponents();
        }
    }
}
