/*
 * Keeps the latest tutorial step for each mascot tutorial type in memory. It reports the current
 * intro and item-page steps as their step enums. SetCurrentState writes the steps and
 * GetCurrentStep reads them back, giving TutorialStepModel.Empty for a type that was never set.
 */
using System.Collections.Generic;
using BRITEVEX.ClansMascot.Character.Tutorial.Model;
using BRITEVEX.Tutorial.Api.Model;
using XLog;

namespace BRITEVEX.ClansMascot.Common.Storage
{
    internal class MascotTutorialStorage: IMascotTutorialStorage, IMascotTutorialStorageMutable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("MascotTutorialStorage");
        private readonly Dictionary<MascotTutorialType, TutorialStepModel> _stepModelList = new Dictionary<MascotTutorialType, TutorialStepModel>();

        public string CacheToken { get; set; }
        
        /// <summary>
        /// A missing entry is logged as an error and replaced by TutorialStepModel.Empty rather
        /// than null.
        /// </summary>
        private TutorialStepModel GetCurrentStep(MascotTutorialType tutorialType)
        {
            if (_stepModelList.TryGetValue(tutorialType, out var model))
            {
                return model;
            }
            
            Log.Error("Can not get intro tutorial step model. Returning empty model");
            return TutorialStepModel.Empty;
        }
        
        public MascotIntroTutorialStep GetIntroTutorialStepPosition()
        {
            var model = GetCurrentStep(MascotTutorialType.Intro);
            // The test is true for a null model and for an empty one, so both map to Unknown.
            if (model?.IsEmpty != false)
            {
                Log.Info("Can not get intro tutorial step position. It maybe finished or missed the data about. Returning MascotTutorialStep.Unknown");
                return MascotIntroTutorialStep.Unknown;
            }
            
            // Position is cast directly, so a value no enum member defines is passed through
            // unchecked.
            return (MascotIntroTutorialStep) model.Position;
        }

        public MascotItemTabTutorialStep GetItemTabTutorialStepPosition()
        {
            var model = GetCurrentStep(MascotTutorialType.ItemPage);
            if (model?.IsEmpty != false)
            {
                Log.Info("Can not get intro tutorial step position. It maybe finished or missed the data about. Returning MascotTutorialStep.Unknown");
                return MascotItemTabTutorialStep.Unknown;
            }
            
            return (MascotItemTabTutorialStep) model.Position;
        }

        /// <summary>
        /// A null step is rejected and leaves any earlier entry for the type in place; otherwise
        /// the entry is overwritten.
        /// </summary>
        public void SetCurrentState(MascotTutorialType tutorialType, TutorialStepModel stepModel)
        {
            if (stepModel == null)
            {
                Log.Error($"stepModel == null. can't update tutorial info. MascotTutorial type = '{tutorialType}'");
                return;
            }
            
            _stepModelList[tutorialType] = stepModel;
        }
    }
}
