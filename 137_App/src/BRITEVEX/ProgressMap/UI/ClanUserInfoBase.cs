// A clan member's item in a progress map's clan list.
using BRITEVEX.ProgressMap.Model;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.ProgressMap.UI
{
    public abstract class ClanUserInfoBase : UIControlV3
    {
        protected ClanUserInfoBase(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public abstract void SetUserData(ClanMemberModel user);
    }
}
