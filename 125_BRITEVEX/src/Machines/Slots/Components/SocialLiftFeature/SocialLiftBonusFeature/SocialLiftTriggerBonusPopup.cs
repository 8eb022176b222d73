/*
 * Shows the bonus trigger popup with an avatar for each slotted user, the winner's avatar and, for
 * other players, the winner's name. It vibrates on show, and its end is driven by the scene state
 * machine: when the idle state's enter action finishes, it posts hide, and when hide finishes, it
 * closes. Back is ignored, so the popup closes only through that chain or when the caller cancels
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Device;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Animations;
using Monosyne.Services;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.UI;

namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftBonusFeature
{
    [MachinesSceneResource("slot/popups/SocialLift/scene.object")]
    public class SocialLiftTriggerBonusPopup : PopupV3<Monosyne.Unit>
    {
        private readonly WebImageLoader _webImageLoader;
        private readonly Monosyne.Fsm.AbstractState _hideState;
        private readonly Monosyne.Fsm.AbstractState _idleState;
        /// <summary>
        /// Slot containers found by the item_{0} pattern and indexed by each user's positionId.
        /// </summary>
        private readonly ContainerNode[] _items;
        private readonly ContainerNode _itemPlayer;
        private readonly BitmapTextNode _playerNameTxt;
        private readonly ControlNode _triggeredTxt;

        private VibrateType _vibrateType;

        public SocialLiftTriggerBonusPopup(ContainerNode rootSceneObject,
            IHierarchicContentManager contentManager,
            WebImageLoader webImageLoader) : base(rootSceneObject, contentManager)
        {
            _webImageLoader = webImageLoader;
            _hideState = ((ControlNode)_sceneObject).StateMachine.FindStateById("hide");
            _idleState = ((ControlNode)_sceneObject).StateMachine.FindStateById("idle");
            _itemPlayer = ((ControlNode)_sceneObject).FindById<ContainerNode>("item_player");
            _playerNameTxt = _sceneObject.FindById<BitmapTextNode>("name_player");
            _triggeredTxt = _sceneObject.FindById<ControlNode>("txt_triggered");
            _items = ((ControlNode)_sceneObject).GetAllChildByPattern<ContainerNode>("item_{0}").ToArrayOrSelf();
            
            // Hooking the states in the constructor attaches the handlers before OnShow posts
            // "show".
            SubscribeToIdleState();
            SubscribeToHideState();
        }

        public SocialLiftTriggerBonusPopup WithVibrationType(VibrateType vibrateType)
        {
            _vibrateType = vibrateType;
            return this;
        }

        /// <summary>
        /// Adds an avatar to the slot at each user's positionId, skipping ids outside the slot
        /// range. For example, with 4 slots, ids 0 to 3 are shown and 4 or -1 are dropped. The user
        /// whose id equals the won message's UserId also gets a second avatar in item_player.
        /// </summary>
        public SocialLiftTriggerBonusPopup WithData(SocialBonusWonDto socialLiftUserDtos,
            List<SocialLiftUserDto> socialLifBonusUsers)
        {
            // слоты юзеров на бонусе
            foreach (var userDto in socialLifBonusUsers)
            {
                if (userDto.positionId >= 0 && userDto.positionId < _items.Length)
                {
                    var image = new WebImageNode(_sceneObject.Game, _webImageLoader, true) { Url = userDto.image };
                    _items[userDto.positionId].AddChild(image);
                    if (userDto.userId == socialLiftUserDtos.UserId)
                    {
                        var playerImage = new WebImageNode(_sceneObject.Game, _webImageLoader, true) { Url = userDto.image };
                        _itemPlayer.AddChild(playerImage);
                    }
                }
            }
            
            // Only when the current user is in the list and is not the winner does the popup show
            // the winner's name and post "has" to the triggered text. That post is not awaited.
            var currentUser = socialLifBonusUsers.FirstOrDefault(user => user.isCurrentUser);
            if (currentUser != null && currentUser.userId != socialLiftUserDtos.UserId)
            {
                _playerNameTxt.ChangeText(socialLiftUserDtos.UserName);
                _triggeredTxt.PostStateMachineEventAsync("has", default);
            }

            return this;
        }

        public override async void OnShow()
        {
            // The vibration fires before the show transition starts.
            Game.Platform.VibrationDevice.Vibrate(_vibrateType);
            await _sceneObject.PostStateMachineEventAsync("show", default);
        }
        
        protected override void OnBackButton()
        {
            // do not let close that popup on back button
        }
        
        private void SubscribeToIdleState()
        {
            if (_idleState != null)
            {
                _idleState.EnterAction.Done += OnDonePlayIdleState;
            }
        }
        
        private void OnDonePlayIdleState()
        {
            // Detaching first makes this a one-shot handler, so hide is posted once.
            _idleState.EnterAction.Done -= OnDonePlayIdleState;
            _sceneObject.PostStateMachineEventAsync("hide", default);
        }

        private void SubscribeToHideState()
        {
            if (_hideState != null)
            {
                _hideState.EnterAction.Done += OnDonePlayHideState;
            }
        }

        private void OnDonePlayHideState()
        {
            // Detaching first means the popup closes once, with Unit.Nothing as its result.
            _hideState.EnterAction.Done -= OnDonePlayHideState;
            DoClose(Monosyne.Unit.Nothing);
        }
    }
}
