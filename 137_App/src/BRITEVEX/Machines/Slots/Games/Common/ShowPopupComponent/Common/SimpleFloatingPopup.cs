// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common.SimpleFloatingPopup
// is used here but not held by this program. A floating machine popup: a PopupV3 that the show-popup component starts (IStartable)
// and can share (IShareable), as IShowPopupInitializeCommandWithData's constraint asks of its popups.
using System;
using System.Threading.Tasks;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common
{
    public partial class SimpleFloatingPopup : global::SF.Common.UI.PopupV3<global::Monosyne.Unit>, IStartable, IShareable
    {
        protected Func<ISharing, Task<ShareResult>> ShareAction;
        protected MachinePopupSharingSettings SharingSettings;

        public SimpleFloatingPopup(global::Monosyne.Scene.V3.ContainerNode rootSceneObject, global::Monosyne.Content.IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
        }

        protected virtual void Closing() { }
        protected virtual string GetAnimationState() => "default";
        public virtual void SetShareAction(Func<ISharing, Task<ShareResult>> shareAction) => ShareAction = shareAction;
        public virtual void SetSharingSettings(MachinePopupSharingSettings sharingSettings) => SharingSettings = sharingSettings;
        public virtual void StartAnimation() { }
        public virtual void StartAnimation(IShowPopupEventInfo showPopupEventInfo) => StartAnimation();
    }
}
