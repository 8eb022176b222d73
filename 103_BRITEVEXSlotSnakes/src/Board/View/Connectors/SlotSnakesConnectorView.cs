/*
 * Shows one ladder or snake connector from a scene resource, with its shape picked by posting a
 * state-machine event to the connector node. UpdateByCells derives the event name from the column
 * and row offsets between two cells through GetStateName, while the Connector_ methods post fixed
 * names of the same form. _connector is found in InitializeComponents and must be set before any
 * event is posted.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using SF.Common.UI;
using BRITEVEX.BoardGame;
using Monosyne.Scene.V3;
using XLog;
using Logger = XLog.Logger;

namespace BRITEVEX.SlotSnakes.Board.View.Connectors
{
    [SceneResource("SlotSnakesModule/game_0/items/sceneLadder.object", ScreenConstructor.UIFactory, SceneVersion.V2)]
    [MultiSceneResource(SceneVersion.V2, 
                        "SlotSnakesModule/game_0/items/sceneLadder.object",
                        "SlotSnakesModule/game_0/items/sceneSnake.object")]
    public class SlotSnakesConnectorView : UIControlV3
    {
        /// <summary>
        /// Null until InitializeComponents runs, so posting an event before then throws a
        /// NullReferenceException.
        /// </summary>
        public ControlNode _connector;
        
        #region state machine methods
        
        /// <summary>
        /// Builds X{sign}{abs dx}_Y{sign}{abs dy}, where the sign is m for a negative offset and p
        /// for zero or positive. Example: begin at column 5 row 2 and end at column 2 row 7 gives
        /// dx -3 and dy 5, so the name is Xm3_Yp5.
        /// </summary>
        private static string GetStateName(Cell beginCell, Cell endCell)
        {
            var stateName = "X";
            var stateYName = "Y";

            // Offsets are end minus begin, so swapping the cells flips both signs: the example
            // above reversed gives Xp3_Ym5.
            var XOffset = endCell.Column - beginCell.Column;
            var YOffset = endCell.Row - beginCell.Row;
            
            // Zero takes p, so a straight vertical connector gives Xp0, matching the Connector_Xp0
            // names below.
            stateName += XOffset < 0 ? "m" : "p";
            stateYName += YOffset < 0 ? "m" : "p";

            // Math.Abs throws OverflowException for int.MinValue.
            stateName += Math.Abs(XOffset);
            stateYName += Math.Abs(YOffset);

            return stateName + "_" + stateYName;
        }
        
        /// <summary>
        /// Posts whatever name GetStateName returns, with no check against a list of states. The
        /// fixed methods below cover column offsets -4 to 4 and row offsets 1 to 6, so a pair
        /// outside that range builds a name that none of them posts.
        /// </summary>
        public void UpdateByCells(Cell beginCell, Cell endCell)
        {
            _connector.PostStateMachineEvent(GetStateName(beginCell, endCell));
        }

        /// <summary>
        /// Same result as UpdateByCells with a column offset of -4 and a row offset of 5, e.g. from
        /// column 4 row 0 to column 0 row 5.
        /// </summary>
        public void Connector_Xm4Yp5()
        {
            _connector.PostStateMachineEvent("Xm4_Yp5");
        }

        /// <summary>
        /// Row offset 6 group: column offsets -3 to 4 follow in order, with -4 at the end of the
        /// group.
        /// </summary>
        public void Connector_Xm3Yp6()
        {
            _connector.PostStateMachineEvent("Xm3_Yp6");
        }

        public void Connector_Xm2Yp6()
        {
            _connector.PostStateMachineEvent("Xm2_Yp6");
        }

        public void Connector_Xm1Yp6()
        {
            _connector.PostStateMachineEvent("Xm1_Yp6");
        }

        /// <summary>
        /// Column offset 0 takes the p sign, as in GetStateName.
        /// </summary>
        public void Connector_Xp0Yp6()
        {
            _connector.PostStateMachineEvent("Xp0_Yp6");
        }

        public void Connector_Xp1Yp6()
        {
            _connector.PostStateMachineEvent("Xp1_Yp6");
        }

        public void Connector_Xp2Yp6()
        {
            _connector.PostStateMachineEvent("Xp2_Yp6");
        }

        public void Connector_Xp3Yp6()
        {
            _connector.PostStateMachineEvent("Xp3_Yp6");
        }

        public void Connector_Xp4Yp6()
        {
            _connector.PostStateMachineEvent("Xp4_Yp6");
        }

        public void Connector_Xm4Yp6()
        {
            _connector.PostStateMachineEvent("Xm4_Yp6");
        }

        /// <summary>
        /// Row offset 5 group, column offsets -3 to 4; offset -4 for this row is posted by
        /// Connector_Xm4Yp5 above.
        /// </summary>
        public void Connector_Xm3Yp5()
        {
            _connector.PostStateMachineEvent("Xm3_Yp5");
        }

        public void Connector_Xm2Yp5()
        {
            _connector.PostStateMachineEvent("Xm2_Yp5");
        }

        public void Connector_Xm1Yp5()
        {
            _connector.PostStateMachineEvent("Xm1_Yp5");
        }

        public void Connector_Xp0Yp5()
        {
            _connector.PostStateMachineEvent("Xp0_Yp5");
        }

        public void Connector_Xp1Yp5()
        {
            _connector.PostStateMachineEvent("Xp1_Yp5");
        }

        public void Connector_Xp2Yp5()
        {
            _connector.PostStateMachineEvent("Xp2_Yp5");
        }

        public void Connector_Xp3Yp5()
        {
            _connector.PostStateMachineEvent("Xp3_Yp5");
        }

        public void Connector_Xp4Yp5()
        {
            _connector.PostStateMachineEvent("Xp4_Yp5");
        }

        /// <summary>
        /// Row offset 4 group, column offsets -4 to 4 in order; the groups for rows 3, 2 and 1
        /// below follow the same pattern.
        /// </summary>
        public void Connector_Xm4Yp4()
        {
            _connector.PostStateMachineEvent("Xm4_Yp4");
        }

        public void Connector_Xm3Yp4()
        {
            _connector.PostStateMachineEvent("Xm3_Yp4");
        }

        public void Connector_Xm2Yp4()
        {
            _connector.PostStateMachineEvent("Xm2_Yp4");
        }

        public void Connector_Xm1Yp4()
        {
            _connector.PostStateMachineEvent("Xm1_Yp4");
        }

        public void Connector_Xp0Yp4()
        {
            _connector.PostStateMachineEvent("Xp0_Yp4");
        }

        public void Connector_Xp1Yp4()
        {
            _connector.PostStateMachineEvent("Xp1_Yp4");
        }

        public void Connector_Xp2Yp4()
        {
            _connector.PostStateMachineEvent("Xp2_Yp4");
        }

        public void Connector_Xp3Yp4()
        {
            _connector.PostStateMachineEvent("Xp3_Yp4");
        }

        public void Connector_Xp4Yp4()
        {
            _connector.PostStateMachineEvent("Xp4_Yp4");
        }

        /// <summary>
        /// Row offset 3 group, e.g. Connector_Xp2Yp3 matches a move from column 1 row 4 to column 3
        /// row 7.
        /// </summary>
        public void Connector_Xm4Yp3()
        {
            _connector.PostStateMachineEvent("Xm4_Yp3");
        }

        public void Connector_Xm3Yp3()
        {
            _connector.PostStateMachineEvent("Xm3_Yp3");
        }

        public void Connector_Xm2Yp3()
        {
            _connector.PostStateMachineEvent("Xm2_Yp3");
        }

        public void Connector_Xm1Yp3()
        {
            _connector.PostStateMachineEvent("Xm1_Yp3");
        }

        public void Connector_Xp0Yp3()
        {
            _connector.PostStateMachineEvent("Xp0_Yp3");
        }

        public void Connector_Xp1Yp3()
        {
            _connector.PostStateMachineEvent("Xp1_Yp3");
        }

        public void Connector_Xp2Yp3()
        {
            _connector.PostStateMachineEvent("Xp2_Yp3");
        }

        public void Connector_Xp3Yp3()
        {
            _connector.PostStateMachineEvent("Xp3_Yp3");
        }

        public void Connector_Xp4Yp3()
        {
            _connector.PostStateMachineEvent("Xp4_Yp3");
        }

        /// <summary>
        /// Row offset 2 group, column offsets -4 to 4.
        /// </summary>
        public void Connector_Xm4Yp2()
        {
            _connector.PostStateMachineEvent("Xm4_Yp2");
        }

        public void Connector_Xm3Yp2()
        {
            _connector.PostStateMachineEvent("Xm3_Yp2");
        }

        public void Connector_Xm2Yp2()
        {
            _connector.PostStateMachineEvent("Xm2_Yp2");
        }

        public void Connector_Xm1Yp2()
        {
            _connector.PostStateMachineEvent("Xm1_Yp2");
        }

        public void Connector_Xp0Yp2()
        {
            _connector.PostStateMachineEvent("Xp0_Yp2");
        }

        public void Connector_Xp1Yp2()
        {
            _connector.PostStateMachineEvent("Xp1_Yp2");
        }

        public void Connector_Xp2Yp2()
        {
            _connector.PostStateMachineEvent("Xp2_Yp2");
        }

        public void Connector_Xp3Yp2()
        {
            _connector.PostStateMachineEvent("Xp3_Yp2");
        }

        public void Connector_Xp4Yp2()
        {
            _connector.PostStateMachineEvent("Xp4_Yp2");
        }

        /// <summary>
        /// Row offset 1 group, the smallest row offset any fixed name covers.
        /// </summary>
        public void Connector_Xm4Yp1()
        {
            _connector.PostStateMachineEvent("Xm4_Yp1");
        }

        public void Connector_Xm3Yp1()
        {
            _connector.PostStateMachineEvent("Xm3_Yp1");
        }

        public void Connector_Xm2Yp1()
        {
            _connector.PostStateMachineEvent("Xm2_Yp1");
        }

        public void Connector_Xm1Yp1()
        {
            _connector.PostStateMachineEvent("Xm1_Yp1");
        }

        public void Connector_Xp0Yp1()
        {
            _connector.PostStateMachineEvent("Xp0_Yp1");
        }

        public void Connector_Xp1Yp1()
        {
            _connector.PostStateMachineEvent("Xp1_Yp1");
        }

        public void Connector_Xp2Yp1()
        {
            _connector.PostStateMachineEvent("Xp2_Yp1");
        }

        public void Connector_Xp3Yp1()
        {
            _connector.PostStateMachineEvent("Xp3_Yp1");
        }

        public void Connector_Xp4Yp1()
        {
            _connector.PostStateMachineEvent("Xp4_Yp1");
        }

        #endregion //states

        #region components
        
        /// <summary>
        /// The connector node is looked up in the loaded scene object before the base
        /// initialization is called.
        /// </summary>
        protected override void InitializeComponents()
        {
            _connector = _sceneObject.FindById<ControlNode>("connector");

            base.InitializeComponents();
        }
        #endregion //components

        /// <summary>
        /// Does no setup of its own; _connector is assigned later in InitializeComponents.
        /// </summary>
        public SlotSnakesConnectorView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }
    }
}
