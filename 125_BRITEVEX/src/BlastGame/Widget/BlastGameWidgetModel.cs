/*
 * Widget model carrying the game's finish time and progress icon stream. It registers as a game
 * widget whose click action is game-specific.
 */
using System;
using System.IO;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.BlastGame.Widget
{
    public class BlastGameWidgetModel : WidgetModelBase
    {
        public readonly DateTime FinishTime;
        public readonly Stream ProgressIconStream;
    
        public BlastGameWidgetModel(DateTime finishTime, Stream progressIconStream)
            : base(WidgetType.Game, WidgetClickActionType.GameSpecific)
        {
            FinishTime = finishTime;
            ProgressIconStream = progressIconStream;
        }
    }
}
