/*
 * Base presenter for one saga island step view that keeps the step model, places the view by
 * scaling the configured position, and builds the per-step lists of customization asset names and
 * handlers. SetModel has to run before ConfigureCustomization, because the step asset name is
 * built from the model's StepId. Subclasses add their own assets and handlers on top of the base
 * "step_<id>" asset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.View.Interface.Step;
using BRITEVEX.Saga.View.Island;

namespace BRITEVEX.Saga.View.Presenter
{
    public abstract class SagaIslandStepPresenter<T> : PresenterBase<T>, ISagaStepPresenter, ICustomizableStep, ICustomizableViewItem
        where T : SagaIslandStepViewBase
    {
        private string _assetName;

        protected SagaIslandStepPresenter(PresenterParameters parameters) : base(parameters)
        {
        }

        public Vector2D Position => View.Position;

        /// <summary>
        /// Starts as SagaStepModel.Empty, so StepId and the position fields can be read before
        /// SetModel is called.
        /// </summary>
        protected SagaStepModel _stepModel = SagaStepModel.Empty;

        /// <summary>
        /// Maps an asset name to the action that applies the loaded stream to the view; subclasses
        /// add entries after calling the base ConfigureCustomization.
        /// </summary>
        protected Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers
            = new Dictionary<string, Action<Stream>>();
        protected List<string> _assetNames = new List<string>();

        private Dictionary<string, Action<string>> _customTextsAssetsHandlers =
            new Dictionary<string, Action<string>>();


        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        
        public abstract Task UpdateModel(SagaStepModel stepModel);
        
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;
        /// <summary>
        /// The base exposes the step asset as optional; a subclass can override this and report the
        /// same list as mandatory instead.
        /// </summary>
        public virtual List<string> OptionalAssetsNames => _assetNames;
        public virtual List<string> MandatoryAssetsNames => new List<string>();

        public string StepId => _stepModel.StepId;

        public virtual void SetModel(SagaStepModel stepModel)
        {
            _stepModel = stepModel;
            View.SetStepId(_stepModel.StepId);
        }

        public virtual void ConfigureStepStatusAndIndex()
        {
        }

        /// <summary>
        /// Calling this twice adds the name to _assetNames a second time, while the dictionary
        /// entry is just overwritten.
        /// </summary>
        public virtual void ConfigureCustomization()
        {
            _assetName = $"step_{_stepModel.StepId}";
            _assetNames.Add(_assetName);
            _customGraphicAssetsHandlers[_assetName] = CustomizeGraphicAssets;
        }

        private void CustomizeGraphicAssets(Stream stream)
        {
            View.CustomizeGraphicAssets(stream);
        }

        public void SetPlacingCoefficient(float scaleCoefficient)
        {
            SetPosition(scaleCoefficient);
        }

        /// <summary>
        /// For example, a coefficient of 0.5 with PositionX 400 and PositionY 200 places the view
        /// at (200, 100).
        /// </summary>
        private void SetPosition(float scaleCoefficient)
        {
            var x = scaleCoefficient * _stepModel.StepConfiguration.PositionX;
            var y = scaleCoefficient * _stepModel.StepConfiguration.PositionY;
            View.SetPosition(x, y);
        }

        public abstract void SetStarProgress();
    }
}
