/*
 * Detector that evaluates a configured condition expression against data built from the current
 * and previous spin responses. InitializeDetector must run before Detect, because it creates both
 * the data builder, seeded with the start-game response, and the evaluator.
 */
using ArtEngine.Core.ArtEngine.Implementation;
using EventBus;
using EventBus.Ext;
using Monosyne.Ext;
using Newtonsoft.Json.Linq;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.Slots.Components;
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.Detectors
{
    public class ExpressionEvaluatorPrecogDetectorComponent : SlotComponentBase, IPrecogDetector
    {
        #region Константы

        /// <summary>
        /// This string must match PrecogConfig.detectorType for the manager to route configs here.
        /// </summary>
        public string DetectorType => "ExpressionEvaluator";

        #endregion

        #region Поля

        private readonly IEventBusService _eventBusService;
        private DataBuilder _dataBuilder;
        private ArtEngineCoreMath2 _artEngineCore;

        #endregion

        #region Конструктор

        public ExpressionEvaluatorPrecogDetectorComponent(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }

        #endregion

        #region Реализация IPrecogDetector

        public void InitializeDetector()
        {
            _dataBuilder = new DataBuilder(_eventBusService);
            _dataBuilder.SetGameEnvironment(GameEnvironment);
            _dataBuilder.OnInitialize(StartGameResponse);
            _artEngineCore = new ArtEngineCoreMath2(null);
        }

        public bool Detect(JObject detectorConfig)
        {
            // The config's "expression" string is wrapped before evaluation, so "x > 1" is
            // evaluated as "$C[x > 1]".
            var expression = $"$C[{(string) detectorConfig["expression"]}]";
            var result = false;

            // Any exception from building the data or evaluating it is reported as a PrecogError
            // event carrying the expression and the message, and Detect then returns false instead
            // of throwing.
            try
            {
                result = _artEngineCore.GetCondition(expression, _dataBuilder.Build(CurrentResponse, PreviousResponse, null));
            }
            catch (Exception e)
            {
                _eventBusService.SerializeAndPublish(
                    "BRITEVEX.Machines",
                    "PrecogError",
                    new PrecogErrorDto {GameId = GameId, Message = $"invalid_expression '{expression}'. Message: {e.Message}"});
            }

            return result;
        }

        #endregion

        #region Переопределенные методы

        protected override void OnDispose()
        {
            _dataBuilder.DisposeIfNotNull();
            base.OnDispose();
        }

        #endregion
    }
}
