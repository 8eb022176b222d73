/*
 * Carries the cell map presenter, room service, writable presenter repository and big/mega win
 * service into CharactersController as one constructor argument, storing each in a public readonly
 * field without checks.
 */
using BRITEVEX.SocialLift.Character.Repository;
using BRITEVEX.SocialLift.Room.CellMap.Presenter;
using BRITEVEX.SocialLift.Service;

namespace BRITEVEX.SocialLift.Character.Controller
{
    public class CharactersControllerParameter
    {
        public readonly ICellMapPresenter CellMapPresenter;
        public readonly ISocialLiftRoomService RoomService;
        public readonly ISocialLiftBigMegaWinService BigMegaWinService;
        public readonly ICharacterPresenterRepository CharacterRepository;

        /// <summary>
        /// This takes the writable repository interface, unlike the read-only one given to
        /// CharacterBubbleController, because CharactersController adds and removes presenters.
        /// </summary>
        public CharactersControllerParameter(ICellMapPresenter cellMapPresenter, 
            ISocialLiftRoomService roomService, 
            ICharacterPresenterRepository characterRepository, 
            ISocialLiftBigMegaWinService bigMegaWinService)
        {
            CharacterRepository = characterRepository;
            RoomService = roomService;
            CellMapPresenter = cellMapPresenter;
            BigMegaWinService = bigMegaWinService;
        }
    }
}
