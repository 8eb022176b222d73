/*
 * Keeps one avatar view per entry of the avatar info list, in the same order, and shows them one
 * at a time by index. InitializeAnimations creates each view hidden under the placeholder node. It
 * adds a null slot for entries that lack an avatar or a user name, so indexes stay aligned with
 * the list. PlayAnimation hides the view at the previous index, unhides the requested one and asks
 * the root container to show its appearance. HideAnimation only asks the root container for its
 * disappearance and leaves the view itself unhidden.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.Slotomania.Core.Controls.CardsReceived;
using BRITEVEX.SlotoCards.Common.Animation;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Model;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.View.Animation
{
    public class AvatarsAnimator
    {
        private readonly IUIFactory _factory;
        private ContainerNode _placeHolder;
        private IAvatarsAnimatorContainer _rootAnimationNode;
        private List<AvatarsView> _avatarsAnimations;

        public AvatarsAnimator(IAvatarsAnimatorContainer rootAnimationNode, ContainerNode placeHolder, IUIFactory factory)
        {
            _rootAnimationNode = rootAnimationNode;
            _placeHolder = placeHolder;
            _avatarsAnimations = new List<AvatarsView>();
            _factory = factory;
        }

        public void PlayAnimation(int index)
        {
            // Indexes at or past the count are ignored, so calling before InitializeAnimations
            // does nothing.
            if (index < _avatarsAnimations.Count)
            {
                DisablePreviousAnimation(index);

                var avatarsView = _avatarsAnimations[index];
                // A null slot also skips the root appearance call, so an entry without avatar data
                // shows nothing at its turn.
                if (avatarsView != null)
                {
                    avatarsView.Hidden = false;
                    _rootAnimationNode.ShowAppearance();
                }
            }
        }

        public void HideAnimation(int index)
        {
            if (index < _avatarsAnimations.Count)
            {
                var avatarsView = _avatarsAnimations[index];
                if (avatarsView != null)
                {
                    _rootAnimationNode.ShowDisappearance();
                }
            }
        }

        public void InitializeAnimations(List<AvatarInfoViewData> avatarsInfo)
        {
            foreach (var avatarInfo in avatarsInfo)
            {
                if (string.IsNullOrEmpty(avatarInfo.UserAvatar) || string.IsNullOrEmpty(avatarInfo.UserName))
                {
                    // The null keeps later entries at the same index as their avatar info.
                    _avatarsAnimations.Add(null);
                    continue;
                }

                var avatarNode = _factory.CreateAndInitialize<AvatarsView>();
                avatarNode.Hidden = true;
                avatarNode.SetData(avatarInfo);
                _placeHolder.AddChild(avatarNode);
                _avatarsAnimations.Add(avatarNode);
            }
        }

        /// <summary>
        /// Only the index just before the current one is hidden. Playing indexes out of order by
        /// more than one therefore leaves earlier views visible.
        /// </summary>
        private void DisablePreviousAnimation(int currentAnimationIndex)
        {
            var previousAvatarIndex = currentAnimationIndex - 1;
            if (previousAvatarIndex >= 0)
            {
                var avatarsView = _avatarsAnimations[previousAvatarIndex];
                if (avatarsView != null)
                {
                    avatarsView.Hidden = true;
                }
            }
        }
    }

}
