/*
 * Abstract base for popups that ShowPopupComponent can start and share. It stores the share action
 * and sharing settings passed in through IShareable, leaves StartAnimation to subclasses and
 * unloads its content manager on disposal. DefaultShowPopupInitializeCommand sets both sharing
 * values before it calls StartAnimation, so subclasses can rely on them there.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common
{
    public abstract class DefaultShowPopupBase : PopupV3<Monosyne.Unit>, IStartable, IShareable
    {
        #region Construction

        protected DefaultShowPopupBase(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {
        }

        #endregion Construction

        #region Implementation of IShareable

        public void SetShareAction(Func<ISharing, Task<ShareResult>> shareAction)
        {
            ShareAction = shareAction;
        }

        /// <summary>
        /// Stays null until SetShareAction is called; subclasses read it when a share is requested.
        /// </summary>
        protected Func<ISharing, Task<ShareResult>> ShareAction;
        protected MachinePopupSharingSettings MachinePopupSharingSettings;

        public virtual void SetSharingSettings(MachinePopupSharingSettings sharingSettings)
        {
            MachinePopupSharingSettings = sharingSettings;
        }

        #endregion Implementation of IShareable

        public abstract void StartAnimation(IShowPopupEventInfo showPopupEventInfo);

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Content is unloaded only on explicit disposal, after the base has torn the popup
            // down, and not on the finalizer path.
            if (disposing)
                ContentManager.UnLoad();
        }
    }
}
