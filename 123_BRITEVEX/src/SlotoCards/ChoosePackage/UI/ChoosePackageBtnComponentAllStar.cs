/*
 * Wraps one album button and turns its clicks into a ButtonClicked event that carries the album
 * index fixed at construction and the wedge model last given to SetData. Clicks before any
 * SetData, or after SetData(null), are dropped. Dispose detaches the click handler from the
 * button.
 */
using System;
using Monosyne.Components;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.SlotoCards.ChoosePackage.Model;

namespace BRITEVEX.SlotoCards.ChoosePackage.UI
{
    public class ChoosePackageBtnComponentAllStar : IDisposable
    {
        private readonly ButtonNode _albumButton;
        private ChoosePackageWedgeModel _wedgeModel;
        private readonly Int32 _albumIndex;

        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event Action<Int32, ChoosePackageWedgeModel> ButtonClicked = (a,b) => { };

        public ChoosePackageBtnComponentAllStar(ButtonNode albumButton, Int32 albumIndex)
        {
            _albumButton = albumButton;
            _albumIndex = albumIndex;

            _albumButton.Clicked += OnButtonClicked;
        }

        public void Dispose()
        {
            _albumButton.Clicked -= OnButtonClicked;
        }

        public void SetData(ChoosePackageWedgeModel wedgeModel)
        {
            _wedgeModel = wedgeModel;
        }
        
        private void OnButtonClicked()
        {
            if (_wedgeModel != null)
            {
                ButtonClicked(_albumIndex, _wedgeModel);
            }
        }
    }
}
