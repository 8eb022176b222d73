/*
 * Closes a popup registered in the animation repository. When the condition holds, the node named
 * by resId is fetched and looked up in PopupCollection. If found, it is removed from the
 * collection and closed with a sharing result, which depends on the isShare flag and on a checkbox
 * with id share inside the popup. The context is ended whether or not a popup was found.
 */
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.ModelView;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Machines.SlotEngine.Managers;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class CloseArtExec : BaseExec
    {
        private readonly string _condition;
        private readonly string _resId;
        private readonly bool _isShare;
        private readonly AnimationRepository _animationRepository;


        public CloseArtExec(string condition, string resId, bool isShare, AnimationRepository animationRepository, ExecInitContext initContext)
            : base(initContext)
        {
            _condition = condition;
            _resId = resId;
            _isShare = isShare;
            _animationRepository = animationRepository;
        }

        protected override async void OnExec(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }
            // base.OnExec runs only after the condition has passed.
            base.OnExec(context);
            AbstractNode popup = await GetResource<AbstractNode>(_resId, context.Message);
            if (_animationRepository.PopupCollection.ContainsKey(popup))
            {
                ConfigPopup configPopup = _animationRepository.PopupCollection[popup];
                // The entry is removed before DoClose, so a second close of the same node finds
                // nothing to close.
                _animationRepository.PopupCollection.Remove(popup);
                configPopup.DoClose(Share(configPopup));
            }
            context.Ended(context, this);
        }
        /// <summary>
        /// Returns the shared result only when sharing is enabled and the popup holds a share
        /// checkbox that is checked. A missing checkbox, an unchecked one or isShare being false
        /// all give NoSocial.
        /// </summary>
        private SharingPopupResult Share(AbstractNode popup)
        {
            if (_isShare)
            {
                var checkBox = popup.FindById<CheckBoxNode>("share");
                if (checkBox != null)
                {
                    if (!checkBox.Checked)
                    {
                        return SharingPopupResult.NoSocial;
                    }
                    return SharingPopupResult.FacebookAndSocial;
                }
            }
            return SharingPopupResult.NoSocial;
        }

        public override string ToString()
        {
            return $"CloseArtExec resId:{_resId}, _condition:{_condition}, _isShare:{_isShare}";
        }
    }
}
