// Stand-in written from the program's callers: BRITEVEX.InGameNotifications.API.Contracts.Repository.InGameNotificationModel is used here but not held by this program.

namespace BRITEVEX.InGameNotifications.API.Contracts.Repository
{
    public partial class InGameNotificationModel
    {
        public virtual global::Monosyne.Scene.V3.ContainerNode IconNode { get; set; }
        public virtual dynamic Type { get; set; }
        public virtual int ValueInTitle { get; set; }
    }
}
