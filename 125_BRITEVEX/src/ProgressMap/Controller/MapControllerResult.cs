/*
 * Carries a map controller's outcome to its caller: the mini game to run, whether to reopen the
 * map after it, whether the result came from a select-progress action, whether the map service
 * answered, and optional per-key states.
 */
using System.Collections.Generic;
using BRITEVEX.ProgressMap.Dto;

namespace BRITEVEX.ProgressMap.Controller
{
    public class MapControllerResult
    {
        public readonly bool OpenMapAfterMiniGame;
        public readonly bool IsSelectProgressAction;
        public MapMiniGameDto MiniGame;
        public readonly bool ServiceAvailable;
        public readonly Dictionary<string,int> States;

        /// <summary>
        /// Every argument is optional, and the defaults mean no mini game, no reopen, service
        /// available and null States.
        /// </summary>
        public MapControllerResult(MapMiniGameDto miniGame=null,bool openMapAfterMiniGame=false,bool isSelectProgressAction=false,bool serviceAvailable=true,
            Dictionary<string,int> states=null)
        {
            MiniGame = miniGame;
            OpenMapAfterMiniGame = openMapAfterMiniGame;
            IsSelectProgressAction = isSelectProgressAction;
            ServiceAvailable = serviceAvailable;
            States = states;
        }
    }
}
