/*
 * Builds the start and click models for each server response. It deserializes the step data into
 * SlotoBossDto and pairs it with the playing users, the session user id and the in-room flag. Each
 * call creates a fresh SlotoBossData, so no state is carried between responses.
 */
using BRITEVEX.BonusGame.Common;
using BRITEVEX.Contracts.Session;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Dtos;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Models;
using BRITEVEX.SocialBonus.Controller;
using BRITEVEX.SocialBonus.Contracts;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer {
	public class SlotoBossSocialBonusDataBuilder : IMinigameDataBuilder<ISocialBonusData, ISocialBonusData,
		SlotoBossSocialBonusStartModel, SlotoBossSocialBonusClickModel> {
		private readonly IGameSession _gameSession;
		private readonly bool _inRoom;

		public SlotoBossSocialBonusDataBuilder(IGameSession gameSession, bool inRoom) {
			_gameSession = gameSession;
			_inRoom = inRoom;
		}

		public SlotoBossSocialBonusStartModel BuildStartDto(ISocialBonusData response)
			=> new SlotoBossSocialBonusStartModel(GetSlotoBossData(response));

		public SlotoBossSocialBonusClickModel BuildClickDto(ISocialBonusData response,
			SlotoBossSocialBonusStartModel startDto) 
			=> new SlotoBossSocialBonusClickModel(GetSlotoBossData(response));
		
		/// <summary>
		/// The session user id decides which player becomes CurrentPlayer.
		/// </summary>
		private SlotoBossData GetSlotoBossData(ISocialBonusData response)
			=> new SlotoBossData(response.StepData.Data.ToObject<SlotoBossDto>(), response.PlayingUsers,
				_gameSession.UserId, _inRoom);
	}
}
