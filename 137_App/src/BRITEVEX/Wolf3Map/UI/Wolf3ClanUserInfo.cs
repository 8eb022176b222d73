// 125/Wolf3Map's clan member item (no file holds it; written from its callers: Wolf3MapModule registers it as the map's
// clan member item, and the progress map's clan controller fills one for each member and hands it to the map popup).
// Guessed: its scene (beside the map's own, progressMap_3) and its name and progress text nodes.
using BRITEVEX.ProgressMap.Model;
using BRITEVEX.ProgressMap.UI;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.Wolf3Map.UI
{
    [SceneResource("ProgressMapsModule/progressMap_3/clan_user_info.object", ScreenConstructor.ProgressMap, SceneVersion.V3)]
    public class Wolf3ClanUserInfo : ClanUserInfoBase
    {
        public Wolf3ClanUserInfo(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public override void SetUserData(ClanMemberModel user)
        {
            SetText("txt_name", user.Name);
            SetText("txt_progress", user.Progress.ToString());
        }

        private void SetText(string id, string text)
        {
            var node = _sceneObject?.BfSearch<BitmapTextNode>(id);
            if (node != null)
                node.Text = text;
        }
    }
}
