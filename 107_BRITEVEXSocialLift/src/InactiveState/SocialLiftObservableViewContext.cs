using SF.Common.UI;
using SF.Common.View.Communication;

namespace BRITEVEX.SocialLift.InactiveState
{
    // This class is added to bypass IViewContext locking in Social room, it is needed for wotking inactive state popup ,while satisfying check ViewContext for IsFocused
    public class SocialLiftObservableViewContext
    {
        /// <summary>
        /// Null means the shared observable context is used.
        /// </summary>
        private IViewContext _socialLiftRoomViewContext;
        private readonly IObservableViewContext _observableViewContext;

        public SocialLiftObservableViewContext(IObservableViewContext observableViewContext)
        {
            _observableViewContext = observableViewContext;
        }

        public void SetVieWContext(IViewContext context)
        {
            _socialLiftRoomViewContext = context;
        }

        public void ResetViewContext()
        {
            _socialLiftRoomViewContext = null;
        }

        /// <summary>
        /// The room context set by SetVieWContext takes priority; after ResetViewContext the
        /// observable context is returned.
        /// </summary>
        public IViewContext GetVieWContext()
        {
            if (_socialLiftRoomViewContext != null)
            {
                return _socialLiftRoomViewContext;
            }

            return _observableViewContext.ViewContext;
        }
    }
}
