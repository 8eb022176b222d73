/*
 * Shows one member's avatar, loaded from the web, inside a portrait popup and plays a portrait
 * animation for one of three sizes. A provider creates these views through the UI factory.
 * InitializeComponents finds the animated control and the photo container in the scene, and the
 * constructor adds a web image node to that container, so SetAvatarImage only swaps a URL. Callers
 * choose a size with SetAnimationState before PlayAnimation, which posts the matching event and
 * moves the portrait along X.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.View;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View
{
    [SceneResource("ClansTournaments/EndedArena/itemUserPortrait.object")]
    public class ClansTournamentsMemberAvatarView : PopupV3<Unit>, IClansTournamentsMemberAvatarView
    {
        public ControlNode _userPortraitAnim;
        public ContainerNode _avatarPhoto;

        private readonly WebImageNode _avatarImageNode;

        private AnimationState _animationState;

        public HolderSide HolderSide { get; set; }

        public ClansTournamentsMemberAvatarView(ContainerNode node, 
            IHierarchicContentManager contentManager, 
            IWebImageLoader webImageLoader) : base(node, contentManager)
        {
            // The image node is created once and parented under the photo container, so later
            // avatar changes only replace its URL.
            _avatarImageNode = new WebImageNode(_avatarPhoto.Game, webImageLoader, true);

            _avatarPhoto.AddChild(_avatarImageNode);
        }

        public void SetAvatarImage(string imageUrl)
        {
            _avatarImageNode.Url = imageUrl;
        }

        public void PlayAnimation()
        {
            // Each size also shifts the portrait horizontally: Large to -100, Small to 100, Medium
            // to 150. Any other state value posts no event and leaves the position as it was.
            switch (_animationState)
            {
                case AnimationState.Large:
                    UserPortraitAnim_PortraitAnimLarge();
                    _sceneObject.TransformModel.PositionX = -100;
                    break;
                case AnimationState.Small:
                    UserPortraitAnim_PortraitAnimSmall();
                    _sceneObject.TransformModel.PositionX = 100;
                    break;
                case AnimationState.Medium:
                    UserPortraitAnim_PortraitAnimMedium();
                    _sceneObject.TransformModel.PositionX = 150;
                    break;
            }   
        }

        public void SetAnimationState(AnimationState animationStates)
        {
            // Only stores the size; nothing plays or moves until PlayAnimation reads it.
            _animationState = animationStates;
        }

        public void UserPortraitAnim_Default()
        {
            _userPortraitAnim.PostStateMachineEvent("default");
        }

        public void UserPortraitAnim_PortraitAnimLarge()
        {
            _userPortraitAnim.PostStateMachineEvent("portraitAnimLarge");
        }

        public void UserPortraitAnim_PortraitAnimMedium()
        {
            _userPortraitAnim.PostStateMachineEvent("portraitAnimMedium");
        }

        public void UserPortraitAnim_PortraitAnimSmall()
        {
            _userPortraitAnim.PostStateMachineEvent("portraitAnimSmall");
        }

        protected override void InitializeComponents()
        {
            _userPortraitAnim = _sceneObject.FindById<ControlNode>("userPortraitAnim");
            // The photo container is searched inside the animated control, not the whole scene, so
            // it must be nested under userPortraitAnim.
            _avatarPhoto = _userPortraitAnim.FindById<ContainerNode>("AvatarPhoto");

            base.InitializeComponents();
        }
    }

    public class MemberAvatarViewProvider : IMemberAvatarViewProvider
    {
        private readonly IUIFactory _uiFactory;

        public MemberAvatarViewProvider(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public async Task<IClansTournamentsMemberAvatarView> Provide()
        {
            // The view is created and initialized asynchronously, and callers receive it only
            // through the interface.
            return await _uiFactory.CreateAndInitializeAsync<ClansTournamentsMemberAvatarView>();
        }
    }
}
