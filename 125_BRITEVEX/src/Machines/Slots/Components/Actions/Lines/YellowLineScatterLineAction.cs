/*
 * Displays a scatter win and also keeps its own list of the yellow frames it builds, so a caller
 * can blink only those frames through ScatterLinesBlinking. The list is refilled on each
 * CreateAnimationItem call. Otherwise the item is laid out the same way as the base scatter item.
 */
namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    using global::ReelsEngine.Lines;
    using System.Collections.Generic;
    using System.Linq;
    using global::ReelsEngine.BaseGame;
    using global::ReelsEngine.BaseGame.Config;
    using Monosyne;
    using Sounds;
    using Monosyne.Scene.V3;
    using BRITEVEX.ReelsEngine;
    using ReelNetAPI = global::ReelsEngine.BaseGame.ReelNetAPI;
    using ReelEngine = global::ReelsEngine.ReelEngine;

    internal class YellowLineScatterLineAction : ScatterLineAction
    {
        /// <summary>
        /// CreateAnimationItem fills this list and ScatterLinesBlinking hands it to the blink.
        /// </summary>
        private readonly List<ColoringLine> _coloringLine = new List<ColoringLine>();

        public YellowLineScatterLineAction(ReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<ReelNetAPI.Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            SoundPlayerNode winLinesSound,
            SoundPlayerNode spinSound,
            IEnumerable<int> scatterIcons)
        : base(
            engine,
            viewReels,
            winLines,
            lineModel,
            lineRenderer,
            config,
            animation,
            winLinesSound,
            spinSound,
            scatterIcons)
        {
        }

        /// <summary>
        /// Uses the frames from the latest CreateAnimationItem call, which base Build makes first;
        /// before any such call the list is empty.
        /// </summary>
        public AllLinesBlinkAction ScatterLinesBlinking()
        {
            return new AllLinesBlinkAction(Engine, _coloringLine, LineRenderer, Config);
        }

        protected override AnimationLinesDataItem CreateAnimationItem()
        {
            // Cleared first so a repeated build does not add the same frames twice.
            _coloringLine.Clear();

            var animationData = new AnimationLinesDataItem();

            int reelCount = Engine.ReelConfig.ReelCount;

            var scatterLine = WinLines.FirstOrDefault(p => p.LineIndex == 0
                                                           && ScatterIcons.Contains(
                                                               ViewReels[p.IconsIndexes.First()%reelCount][
                                                                   p.IconsIndexes.First()/reelCount]));

            if (scatterLine?.IconsIndexes != null)
            {
                foreach (int symbolIndex in scatterLine.IconsIndexes)
                {
                    // The same ColoringLine goes into both the data item and the list, so both
                    // refer to one frame per scatter cell.
                    var coloringLine = new ColoringLine(Color.Yellow, LineModel.GetSymbolBoundLine(symbolIndex).Line);
                    animationData.LinesBatch.Add(coloringLine);
                    _coloringLine.Add(coloringLine);

                    int reelIndex = symbolIndex%reelCount;
                    int lineIndex = (symbolIndex - reelIndex)/reelCount;

                    int viewIndex = ViewReels[reelIndex][lineIndex];
                    animationData.IconsBatch.Add(new IconIndex(reelIndex, lineIndex, viewIndex));
                }
            }

            return animationData;
        }
    }
}
