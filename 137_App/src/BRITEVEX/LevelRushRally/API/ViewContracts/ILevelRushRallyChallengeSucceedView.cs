using System;
using System.Threading.Tasks;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;
using Monosyne;

namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// The popup of a completed challenge: its milestone card, play now or save for later.
    /// </summary>
    public interface ILevelRushRallyChallengeSucceedView : SF.Common.UI.IContentViewWithResult<bool, Monosyne.Scene.V3.AbstractNode>
    {
        event Action PlayClicked;

        event Action SaveForLaterClicked;

        void SetData(LevelRushRallyChallengeSucceedViewData data);

        void PlayShow();

        Task<Unit> PlayClose();
    }
}
