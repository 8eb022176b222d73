/*
 * Drives the avatar on the level map: it takes a view model, raises TookOff and ActivateLevel, and
 * plays animations named by state ids. Callers get a state id for a jump between two level types
 * or for landing on one, can ask its duration, and pass it to Play; appearing and hiding instead
 * take the level type the avatar stands on.
 */
using System;
using Monosyne;
using SF.Common.Storage.Model;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapAvatarView : IPresenterView, IDisposable
    {
        event Action TookOff;
        event Action ActivateLevel;
        void SetData(LevelMapAvatarViewModel model);
        /// <summary>
        /// Gets StateId for play animation
        /// </summary>
        /// <param name="from">Show On</param>
        /// <param name="to">Show On Target</param>
        /// <param name="isFinish">Is last - final</param>
        /// <returns>State Id</returns>
        string GetJumpStateId(LevelMapLevelType from, LevelMapLevelType to, bool isFinish);
        string GetJumpCompletionStateId(LevelMapLevelType on, bool isFinish);
        float GetAnimationDuration(string stateId);
        void PlayAppearing(LevelMapLevelType on);
        void PlayHiding(LevelMapLevelType on, bool isFinish);
        void Play(string stateId);
        /// <summary>
        /// Position, Angle and Visible have setters only, so the view cannot be read back and
        /// callers must keep their own copy of these values.
        /// </summary>
        Vector2D Position { set; }
        float Angle { set; }
        bool Visible { set; }
    }
}
