/*
 * Contract for the info popup. It takes numbered pages as image streams, adds navigation controls,
 * shows a page by number and raises an event with the direction of each swipe.
 */
using System;
using System.IO;
using Monosyne.Input;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Info
{
    public interface ISagaInfoPopup : IPresenterView
    {
        event Action<SwipeDirection> Swipe; 

        void AddPage(int page, Stream image);

        void AddControl(SagaInfoControl control);

        void ShowPage(int currentPage);
    }

    /// <summary>
    /// There are three control kinds, and ExactPage is the default value.
    /// </summary>
    public enum SagaInfoControlType
    {
        ExactPage,
        Left,
        Right
    }
}
