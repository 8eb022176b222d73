/*
 * Builds the line model for the slot's first game field from a JSON config and the scene layout,
 * and exposes it through GameEnvironment.LineModel. OnInitialize installs a lazy wrapper over the
 * field while OnStart builds the model, so the wrapper's function returns null until OnStart has
 * run.
 */
using System;
using System.IO;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using ReelsEngine.Lines;
using BRITEVEX.Machines.Slots.LineAllocator.Builders;
using BRITEVEX.Machines.Slots.LineAllocator.Configs;

using Game = BRITEVEX.Machines.Slots.Common.BaseGame.Game;

namespace BRITEVEX.Machines.Slots.Components
{
    public class LineModelComponent : SlotComponentBase
    {
        private ILineModel _lineModel;
        private const int DefaultLineWidth = 8;

        protected override void OnStart()
        {
            var rootScene = GameEnvironment.RootScene;
            int lineWidth = GetLineWidth(rootScene);

            // The reel scene is updated with zero elapsed time before the line config is built
            // from the root scene.
            Scenes.ReelScene.Update(Monosyne.GameTime.Zero);
            var lineConfig = CreateLineConfig(0, rootScene);
            // The constructor takes symbol bounds before reel bounds, the reverse of the field
            // order in LineConfig.
            _lineModel = new DefaultLineModel(lineConfig.PolylineSheet, lineConfig.SymbolsBounds, lineConfig.ReelsBounds,
                lineWidth);
        }

        protected override void OnInitialize()
        {
            GameEnvironment.LineModel = new LineModelLazyWrapper(() => _lineModel);
        }

        /// <summary>
        /// Uses the width of the line_width node's bounding rectangle when that node exists and is
        /// not zero wide, otherwise 8; a node 12 wide gives 12.
        /// </summary>
        protected virtual int GetLineWidth(AbstractNode scene)
        {
            int lineWidth = DefaultLineWidth;
            var lineWidthContainer = scene.FindById("line_width");
            if (lineWidthContainer != null && lineWidthContainer.BoundingRect.Width != 0)
            {
                lineWidth = lineWidthContainer.BoundingRect.Width;
            }
            return lineWidth;
        }
		
        /// <summary>
        /// Reads lines_game_field_{index}.json from the config folder, so index 0 opens
        /// lines_game_field_0.json. Any exception, including JSON or builder errors, is rethrown as
        /// FileNotFoundException whose message carries the GameId and the original exception text.
        /// </summary>
        protected LineConfig CreateLineConfig(int gameFieldIndex, ContainerNode scene)
        {
            try
            {
                using (var iStreamForJson =
                    ResourceFactory.OpenStream(
                        ResourceFactory.GetConfigFolder() + string.Format("/lines_game_field_{0}.json", gameFieldIndex), null))
                {
                    var inputConfig =
                        JsonConvert.DeserializeObject(new StreamReader(iStreamForJson).ReadToEnd(),
                            typeof (InputConfig)) as InputConfig;
                    var builder = new ConfigBuilder(scene, inputConfig);
                    var lineModel = builder.Build();
                    return new LineConfig
                    {
                        PolylineSheet = lineModel.LinesData,
                        ReelsBounds = lineModel.ReelsData,
                        SymbolsBounds = lineModel.SymbolsData
                    };
                }
            }
            catch (Exception exception)
            {
                throw new FileNotFoundException(string.Format("Can not load resource for game{0} error {1}", GameId, exception));
            }
        }

        public sealed class LineConfig
        {
            public Monosyne.Polyline.PolylineSheet PolylineSheet;
            public Monosyne.Polyline.PolylineSheet ReelsBounds;
            public Monosyne.Polyline.PolylineSheet SymbolsBounds;
        }
    }
}
