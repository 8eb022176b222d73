/*
 * Writes paytable prize amounts into the popup's scene. For each entry it searches breadth-first
 * for a node named "icon_id_" plus the entry's id, and each of that entry's prizes goes to a child
 * text node "prize_1", "prize_2" and so on. Entries and prize slots that have no matching node are
 * skipped.
 */
using ContentSystem;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Events;
using SF.Common.UI;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.GameNRE.Model.MessageTarget;
using BRITEVEX.Machines.UI.SwapVersion;
using BRITEVEX.MachineStateCore.Constants;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.TextValueFormatter.Model;

namespace BRITEVEX.Machines.UI.Popups
{
    internal class DynamicPaytablePopup : PaytablePopup
    {
        public DynamicPaytablePopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
        }

        public void DrawPayValues(NrePayTable[] payTable)
        {
            foreach (var payTableItem in payTable)
            {
                var itemNode = _sceneObject.BfSearch(string.Format("icon_id_{0}", payTableItem.id));
                if (itemNode != null)
                {
                    SetPrizeValue(itemNode, payTableItem.prizes);
                }
            }
        }

        /// <summary>
        /// Prize index j maps to node "prize_{j+1}". For prizes [10, 50, 2000] this sets prize_1,
        /// prize_2 and prize_3 to their comma-separated strings.
        /// </summary>
        private static void SetPrizeValue(AbstractNode item, int[] prizes)
        {
            for (var j = 0; j < prizes.Length; j++)
            {
                var textNodeId = j + 1;
                var textNode = item.BfSearch(string.Format("prize_{0}", textNodeId));
                if (textNode != null)
                {
                    textNode.ChangeText(prizes[j].ToCommaSeparatedString());
                }
            }
        }
    }
}
