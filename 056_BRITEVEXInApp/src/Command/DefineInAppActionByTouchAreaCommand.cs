/*
 * Works out which of a message's call-to-action entries a touch hit. The target rectangle is split
 * into a grid chosen from a layout map by action count and orientation, and each cell is keyed in
 * reading order. The cell holding the touch point selects the action, whose Action and ActionData
 * are copied onto the message's top-level fields.
 */
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using Monosyne;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using XLog;

namespace BRITEVEX.InApp.Command
{
    public class DefineInAppActionByTouchAreaCommand : IDefineInAppActionByTouchAreaCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DefineInAppActionByTouchAreaCommand));

        /// <summary>
        /// Returns the 1-based index of the chosen action. With no actions, or with more than the
        /// layout maps support, it returns 1 and leaves the message unchanged.
        /// </summary>
        public int Execute(UserMessageModel messageModel, Rectangle targetRectangle, Point touchPoint, bool isVertical = false)
        {
            var resultActionIndex = 1;

            if (messageModel.Data.Actions.IsNullOrEmpty())
            {
                return resultActionIndex;
            }

            // Check if exceeded actions count
            if (CheckIfExceedMaxActionsCount(messageModel.Data.Actions.Length, isVertical))
            {
                return resultActionIndex;
            }

            resultActionIndex = messageModel.Data.Actions.Length;

            // Define touch zone based on actions count
            InitZones(resultActionIndex, targetRectangle, isVertical);

            // Get action by touch position
            var actionZone = _ctaZones
                                 .SingleOrDefault(x => x.Value.Contains(touchPoint)).Key + 1;

            messageModel.Data.Action = messageModel.Data.Actions[actionZone - 1].Action;
            messageModel.Data.ActionData = messageModel.Data.Actions[actionZone - 1].ActionData;

            return actionZone;
        }

        private static bool CheckIfExceedMaxActionsCount(int actionsLength, bool isVertical)
        {
            var maxActionsCount = isVertical ? VerticalLayoutZonesMap.Count : HorizontalLayoutZonesMap.Count;
            if (actionsLength > maxActionsCount)
            {
                Log.Warn($"Actions count is {actionsLength}. Max supported is {maxActionsCount}");
                return true;
            }

            return false;
        }

        private void InitZones(int actionsCount, Rectangle targetRectangle, bool isVertical)
        {
            // Each list entry is one row, and its value is that row's column count. For example,
            // five horizontal actions map to {3, 2}: row 0 holds zones 0-2, each a third wide, and
            // row 1 holds zones 3-4, each half wide, with both rows half the height. A touch in
            // the bottom right therefore picks key 4, which is action 5.
            var map = isVertical ? VerticalLayoutZonesMap[actionsCount] : HorizontalLayoutZonesMap[actionsCount];

            // The zone dictionary is instance state, cleared and rebuilt on every call.
            _ctaZones.Clear();

            var counter = 0;
            for (var segmentIndex = 0; segmentIndex < map.Count; segmentIndex++)
            {
                var segmentWidth = targetRectangle.Width / map[segmentIndex];
                var segmentHeight = targetRectangle.Height / map.Count;

                for (var actionIndex = 0; actionIndex < map[segmentIndex]; actionIndex++)
                {
                    var segmentPosition = new Vector2D(segmentWidth * actionIndex, segmentHeight * segmentIndex);
                    var partSize = new Size(segmentWidth, segmentHeight);

                    var zoneRectangle = new Rectangle(segmentPosition, partSize);

                    _ctaZones.Add(counter, zoneRectangle);

                    counter++;
                }
            }
        }
        
        private readonly Dictionary<int, Rectangle> _ctaZones = new Dictionary<int, Rectangle>();

        private static readonly Dictionary<int, List<int>> HorizontalLayoutZonesMap = new Dictionary<int, List<int>>()
        {
            { 1, new List<int>() { 1 }},
            { 2, new List<int>() { 2 }},
            { 3, new List<int>() { 3 }},
            { 4, new List<int>() { 2, 2 }},
            { 5, new List<int>() { 3, 2 }},
            { 6, new List<int>() { 3, 3 }},
        };

        private static readonly Dictionary<int, List<int>> VerticalLayoutZonesMap = new Dictionary<int, List<int>>()
        {
            { 1, new List<int>() { 1 }}, // |X|
            { 2, new List<int>() { 1, 1 }}, // |X|, |O|
            { 3, new List<int>() { 1, 1, 1 }}, //  |X|, |A|, |O|
            { 4, new List<int>() { 2, 2 }}, // |XX|, |OO|
            { 5, new List<int>() { 2, 2, 1 }}, // |XX|, |OO|, |A|
            { 6, new List<int>() { 2, 2, 2 }}, // |XX|, |OO|, |OO|
        };
    }
}
