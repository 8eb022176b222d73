/*
 * View contract for fitting tutorials, exposing an array of position bounds nodes and an array of
 * parameterless show-position actions.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.Tutorial.Presenters.Interface
{
    public interface ISagaTutorialFitterView : IPresenterView
    {
        AbstractNode[] PositionBoundsNodes { get; }

        Action[] ShowPositionActions { get; }
    }
}
