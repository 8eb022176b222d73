using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.WheelGrizzlyKing.BonusGameContainer
{
	/// <summary>
	/// Представляет константы для бонуса колеса Grizzly King.
	/// </summary>
	public class GrizzlyKingWheelBonusConstants
	{
		/// <summary>
		/// Количество типов бонусов.
		/// </summary>
		public const int BonusesCount = 4;

		/// <summary>
		/// Паттерн для идентификации типа бонуса.
		/// </summary>
		public const string BonusTypePattern = "GrizzlyKingWheel_{0}";

		/// <summary>
		/// Ид мини-игры.
		/// </summary>
		public const int BonusGameId = 0;

		/// <summary>
		/// Ид холдера.
		/// </summary>
		public const string BonusGameHolderId = "FeatureTopMostHolder";

		/// <summary>
		/// Путь для начальной сцены мини-игры.
		/// </summary>
		public const string BonusResourcePath = "WheelGameModule/GrizzlyKingWheel/game/scene.object";

		/// <summary>
		/// Путь для конечной сцены мини-игры.
		/// </summary>
		public const string EndPopupResourcePath = "WheelGameModule/GrizzlyKingWheel/game/scene_end.object";

		/// <summary>
		/// Ид итогового попапа.
		/// </summary>
		public const string EndPopupId = "finish_popup";

		/// <summary>
		/// Шаблон арта сбора множителя
		/// </summary>
		public const string TxtCollectMultiplierTemplate = "txt_collect_{0}";

		/// <summary>
		/// Шаблон арта повторного выйгрыша
		/// </summary>
		public const string TxtCollectRepeatWinTemplate = "txt_repeat_win_{0}";

		/// <summary>
		/// Шаблон сектора колеса
		/// </summary>
		public const string SectorWinTemplate = "segment_{0}";

		/// <summary>
		/// Ид сектора с выйгрышем
		/// </summary>
		public const string WinTemplate = "{0}_win";

		/// <summary>
		/// Колесо
		/// </summary>
		public const string WheelItemId = "wheel";

		/// <summary>
		/// Тип фона
		/// </summary>
		public const string BgTypeId = "bg_switch";

		/// <summary>
		/// Ид кнопки забрать
		/// </summary>
		public const string CollectButtonId = "collect_btn";

		/// <summary>
		/// Ид текста выйгрыша
		/// </summary>
		public const string PrizeTxt = "prize_txt";

		/// <summary>
		/// Ид кнопки крутки
		/// </summary>
		public const string SpinBtnId = "spin_btn_0";

		/// <summary>
		/// Ид основной сцены
		/// </summary>
		public const string MainSceneId = "scene_wheel";

		/// <summary>
		/// Ид тикера
		/// </summary>
		public const string TickerId = "ticker";

		/// <summary>
		/// Ид звука тикера
		/// </summary>
		public const string SoundTicker = "sound_ticker";

		/// <summary>
		/// Ид зауку колеса
		/// </summary>
		public const string WheelSound = "sound_wheel";

		/// <summary>
		/// Ид вло сопровождения
		/// </summary>
		public const string VoiceoverSound = "voiceover";

		/// <summary>
		/// Ид суммы итогового виигрыша
		/// </summary>
		public const string TotalPrizeId = "win_txt";

		/// <summary>
		/// Ид звука отсчета
		/// </summary>
		public const string CountPrizeSoundId = "sound_prize";

		/// <summary>
		/// Таймаут проигрыша множителя
		/// </summary>
		public const int MultiplierDelay = 3500;

		/// <summary>
		/// Задержка проигрыша бустера
		/// </summary>
		public const int BoosterDelay = 2000;

		/// <summary>
		/// Количество шутиков на колесе
		/// </summary>
		public const int WheelSectorCount = 6;

		/// <summary>
		/// Пути для загрузки ресурсов мини-игры.
		/// </summary>
		public static string[] BonusResourcePaths = new string[2]
		{
			BonusResourcePath,
			EndPopupResourcePath
		};

		/// <summary>
		/// Index is the skin id. The name is both the "bg_switch" state and the prefix of the
		/// sector win state, for example skin 1 gives "blue" and "blue_win".
		/// </summary>
		public static string[] BackgrounIds = new string[4]
		{
			"purple",
			"blue",
			"green",
			"pink"
		};

		/// <summary>
		/// Мапинг ресурсов бонуса.
		/// </summary>
		public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath>
		{
			{
				WheelItemId,
				new ObjectPath(BonusResourcePath, WheelItemId)
			},
			{
				MainSceneId,
				new ObjectPath(BonusResourcePath, MainSceneId)
			},
			{
				SpinBtnId,
				new ObjectPath(BonusResourcePath, SpinBtnId)
			},
			{
				CollectButtonId,
				new ObjectPath(EndPopupResourcePath, CollectButtonId)
			},
			{
				EndPopupId,
				new ObjectPath(EndPopupResourcePath, EndPopupId)
			},
			{
				TotalPrizeId,
				new ObjectPath(EndPopupResourcePath, TotalPrizeId)
			},
			{
				TickerId,
				new ObjectPath(BonusResourcePath, TickerId)
			},
			{
				SoundTicker,
				new ObjectPath(BonusResourcePath, SoundTicker)
			},
			{
				CountPrizeSoundId,
				new ObjectPath(BonusResourcePath, CountPrizeSoundId)
			},
			{
				BgTypeId,
				new ObjectPath(BonusResourcePath, BgTypeId)
			},
			{
				PrizeTxt,
				new ObjectPath(BonusResourcePath, PrizeTxt)
			},
			{
				WheelSound,
				new ObjectPath(BonusResourcePath, WheelSound)
			},
			{
				VoiceoverSound,
				new ObjectPath(BonusResourcePath, VoiceoverSound)
			},
			{
				string.Format("txt_collect_{0}", "[0..5]"),
				new ObjectPath(BonusResourcePath, $"{string.Format("segment_{0}", "[0..5]")}/{"txt_collect"}")
			},
			{
				string.Format("txt_repeat_win_{0}", "[0..5]"),
				new ObjectPath(BonusResourcePath, $"{string.Format("segment_{0}", "[0..5]")}/{"txt_repeat_win"}")
			},
			{
				string.Format("segment_{0}", "[0..5]"),
				new ObjectPath(BonusResourcePath, $"{string.Format("segment_{0}", "[0..5]")}")
			}
		};

		/// <summary>
		/// The wheel is given 6 sectors here, matching WheelSectorCount and the segment range
		/// [0..5].
		/// </summary>
		public static readonly Dictionary<string, ISectorWheelRotationAnimationFactory> SectorWheelRotationAnimationProvider = new Dictionary<string, ISectorWheelRotationAnimationFactory>
		{
			{
				WheelItemId,
				new SectorWheelRotationAnimationFactory(WheelItemId, 6, true, 4000f, 2000f, 0.36f, 3f, 2f, 10f, false, 0f, 0.8f, false, "")
			}
		};
	}
}
