#if !BUILD_FROM_MONO

#pragma warning disable 1591

using System.Linq;

namespace BRITEVEX.Pachinko.View
{
	public partial class PachinkoGamePopup : global::SF.Common.UI.PopupV3<global::Monosyne.Unit>, global::BRITEVEX.Pachinko.View.Presenter.Interface.IPachinkoGameSocketView, global::BRITEVEX.Presenters.Presenter.IPresenterView, global::BRITEVEX.Pachinko.View.Presenter.Interface.IPachinkoBallIndicationView, global::BRITEVEX.Pachinko.View.Presenter.Interface.IPachinkoHitBallIndicationView, global::BRITEVEX.Pachinko.View.Presenter.Interface.IPachinkoGameBucketsView, global::BRITEVEX.Pachinko.View.Presenter.Interface.IPachinkoGameRewardView, global::BRITEVEX.Pachinko.View.Presenter.Interface.IPachinkoPinsView, global::BRITEVEX.Pachinko.View.Presenter.Interface.IPachinkoGameTutorialContainerView, global::BRITEVEX.Pachinko.View.IPachinkoGameView, global::BRITEVEX.Pachinko.View.Presenter.Interface.IPachinkoSideBoardView
	{
		public void ChangeToHeatDeluxe()
		{
			LeftBoard_DeluxeBoardV2();
			RightBoard_DeluxeBoardV2();
			BgGame_DeluxeBgV2();
			TopPanel_DeluxePanel();
			BottomPanel_DeluxePanel();
			LogoBallinko_EmptyLogo();

			ChangeSocketsToDeluxe();
			BoardsSocket_ShowDeluxeSocketsBoardsV2();
			SocketsSections_DeluxeSocketSectionsV2();

			ChangePinToDeluxe ();

			foreach (var child in _socketsContainer.GetAllChildByPattern<global::Monosyne.Scene.V3.ControlNode> ("socket_{0}", 0).ToArray())
			{
				child.StateMachine.SendEvent (new global::Monosyne.Events.ParamEvent<string>("deluxeV2Socket"));
			}

			foreach (var child in _partsOfSockets.GetAllChildByPattern<global::Monosyne.Scene.V3.ControlNode> ("partOfSocket_{0}", 0).ToArray())
			{
				child.StateMachine.SendEvent (new global::Monosyne.Events.ParamEvent<string>("partOfSocketDeluxeV2"));
			}

		}

		public void ShowGreenLinesStart()
		{
			BoardLines_ShowGreenLines ();
		}

		public void ShowRedLinesStart()
		{
			BoardLines_ShowRedLines ();
		}

		public void ShowYellowLinesStart()
		{
			BoardLines_ShowYellowLinesV2 ();
		}

		public void ShowPachinkoIntro() => Pachinko_StartOpeningScreen ();
		public void FinishPachinkoIntro() => Pachinko_FinishOpeningScreen ();
		public void ShowPachinko() => Pachinko_ShowPachinko ();

		#region Auto generated

		#region PopupScene Pachinko_*

		public void Pachinko_ShowPachinko()
		{
			_pachinko.PostStateMachineEvent("showPachinko");
		}

		public void Pachinko_StaticPachinko()
		{
			_pachinko.PostStateMachineEvent("staticPachinko");
		}

		public void Pachinko_StartOpeningScreen()
		{
			_pachinko.PostStateMachineEvent("startOpeningScreen");
		}

		public void Pachinko_FinishOpeningScreen()
		{
			_pachinko.PostStateMachineEvent("finishOpeningScreen");
		}

		public void Pachinko_ZoomInPachinko()
		{
			_pachinko.PostStateMachineEvent("zoomInPachinko");
		}

		public void Pachinko_ZoomOutPachinko()
		{
			_pachinko.PostStateMachineEvent("zoomOutPachinko");
		}

		public void Pachinko_ZoomInTutorial()
		{
			_pachinko.PostStateMachineEvent("zoomInTutorial");
		}

		public void Pachinko_ZoomOutTutorial()
		{
			_pachinko.PostStateMachineEvent("zoomOutTutorial");
		}

		public void Pachinko_EmptyPachinko()
		{
			_pachinko.PostStateMachineEvent("emptyPachinko");
		}

		public void Pachinko_LastZoomInPachinko()
		{
			_pachinko.PostStateMachineEvent("lastZoomInPachinko");
		}

		public void Pachinko_LastZoomOutPachinko()
		{
			_pachinko.PostStateMachineEvent("lastZoomOutPachinko");
		}

		public void Pachinko_DeluxeZoomInPachinko()
		{
			_pachinko.PostStateMachineEvent("deluxeZoomInPachinko");
		}

		public void Pachinko_DeluxeZoomOutPachinko()
		{
			_pachinko.PostStateMachineEvent("deluxeZoomOutPachinko");
		}

		public void Pachinko_DeluxeZoomInPachinkoV2()
		{
			_pachinko.PostStateMachineEvent("deluxeZoomInPachinkoV2");
		}

		public void Pachinko_DeluxeZoomOutPachinkoV2()
		{
			_pachinko.PostStateMachineEvent("deluxeZoomOutPachinkoV2");
		}

		public void Pachinko_WinJackpotPachinko()
		{
			_pachinko.PostStateMachineEvent("winJackpotPachinko");
		}

		#endregion

		#region PopupScene BgGame_*

		public void BgGame_RegularBg()
		{
			_bgGame.PostStateMachineEvent("regularBg");
		}

		public void BgGame_DeluxeBg()
		{
			_bgGame.PostStateMachineEvent("deluxeBg");
		}

		public void BgGame_RegularBgV2()
		{
			_bgGame.PostStateMachineEvent("regularBgV2");
		}

		public void BgGame_DeluxeBgV2()
		{
			_bgGame.PostStateMachineEvent("deluxeBgV2");
		}

		#endregion

		#region PopupScene LogoBallinko_*

		public void LogoBallinko_RegularLogo()
		{
			_logoBallinko.PostStateMachineEvent("regularLogo");
		}

		public void LogoBallinko_DeluxeLogo()
		{
			_logoBallinko.PostStateMachineEvent("deluxeLogo");
		}

		public void LogoBallinko_EmptyLogo()
		{
			_logoBallinko.PostStateMachineEvent("emptyLogo");
		}

		#endregion

		#region Node PartOfSocket_10

		public void PartOfSocket_10_Default()
		{
			_partOfSocket_10.PostStateMachineEvent("default");
		}

		public void PartOfSocket_10_Highlight()
		{
			_partOfSocket_10.PostStateMachineEvent("highlight");
		}

		public void PartOfSocket_10_Fade()
		{
			_partOfSocket_10.PostStateMachineEvent("fade");
		}

		public void PartOfSocket_10partOfSocketColor_Blue()
		{
			_partOfSocket_10partOfSocketColor.PostStateMachineEvent(BucketBlue);
		}

		public void PartOfSocket_10partOfSocketColor_Silver()
		{
			_partOfSocket_10partOfSocketColor.PostStateMachineEvent(BucketSilver);
		}

		public void PartOfSocket_10partOfSocketColor_Golden()
		{
			_partOfSocket_10partOfSocketColor.PostStateMachineEvent(BucketGolden);
		}

		public void PartOfSocket_10partOfSocketColor_Red()
		{
			_partOfSocket_10partOfSocketColor.PostStateMachineEvent(BucketRed);
		}

		public void PartOfSocket_10partOfSocketColor_Green()
		{
			_partOfSocket_10partOfSocketColor.PostStateMachineEvent(BucketGreen);
		}

		public void PartOfSocket_10partOfSocketColor_PartOfSocketRegular()
		{
			_partOfSocket_10partOfSocketColor.PostStateMachineEvent("partOfSocketRegular");
		}

		public void PartOfSocket_10partOfSocketColor_PartOfSocketDeluxeV2()
		{
			_partOfSocket_10partOfSocketColor.PostStateMachineEvent("partOfSocketDeluxeV2");
		}

		#endregion

		#region Node PartOfSocket_9

		public void PartOfSocket_9_Default()
		{
			_partOfSocket_9.PostStateMachineEvent("default");
		}

		public void PartOfSocket_9_Highlight()
		{
			_partOfSocket_9.PostStateMachineEvent("highlight");
		}

		public void PartOfSocket_9_Fade()
		{
			_partOfSocket_9.PostStateMachineEvent("fade");
		}

		public void PartOfSocket_9partOfSocketColor_Blue()
		{
			_partOfSocket_9partOfSocketColor.PostStateMachineEvent(BucketBlue);
		}

		public void PartOfSocket_9partOfSocketColor_Silver()
		{
			_partOfSocket_9partOfSocketColor.PostStateMachineEvent(BucketSilver);
		}

		public void PartOfSocket_9partOfSocketColor_Golden()
		{
			_partOfSocket_9partOfSocketColor.PostStateMachineEvent(BucketGolden);
		}

		public void PartOfSocket_9partOfSocketColor_Red()
		{
			_partOfSocket_9partOfSocketColor.PostStateMachineEvent(BucketRed);
		}

		public void PartOfSocket_9partOfSocketColor_Green()
		{
			_partOfSocket_9partOfSocketColor.PostStateMachineEvent(BucketGreen);
		}

		public void PartOfSocket_9partOfSocketColor_PartOfSocketRegular()
		{
			_partOfSocket_9partOfSocketColor.PostStateMachineEvent("partOfSocketRegular");
		}

		public void PartOfSocket_9partOfSocketColor_PartOfSocketDeluxeV2()
		{
			_partOfSocket_9partOfSocketColor.PostStateMachineEvent("partOfSocketDeluxeV2");
		}

		#endregion

		#region Node PartOfSocket_8

		public void PartOfSocket_8_Default()
		{
			_partOfSocket_8.PostStateMachineEvent("default");
		}

		public void PartOfSocket_8_Highlight()
		{
			_partOfSocket_8.PostStateMachineEvent("highlight");
		}

		public void PartOfSocket_8_Fade()
		{
			_partOfSocket_8.PostStateMachineEvent("fade");
		}

		public void PartOfSocket_8partOfSocketColor_Blue()
		{
			_partOfSocket_8partOfSocketColor.PostStateMachineEvent(BucketBlue);
		}

		public void PartOfSocket_8partOfSocketColor_Silver()
		{
			_partOfSocket_8partOfSocketColor.PostStateMachineEvent(BucketSilver);
		}

		public void PartOfSocket_8partOfSocketColor_Golden()
		{
			_partOfSocket_8partOfSocketColor.PostStateMachineEvent(BucketGolden);
		}

		public void PartOfSocket_8partOfSocketColor_Red()
		{
			_partOfSocket_8partOfSocketColor.PostStateMachineEvent(BucketRed);
		}

		public void PartOfSocket_8partOfSocketColor_Green()
		{
			_partOfSocket_8partOfSocketColor.PostStateMachineEvent(BucketGreen);
		}

		public void PartOfSocket_8partOfSocketColor_PartOfSocketRegular()
		{
			_partOfSocket_8partOfSocketColor.PostStateMachineEvent("partOfSocketRegular");
		}

		public void PartOfSocket_8partOfSocketColor_PartOfSocketDeluxeV2()
		{
			_partOfSocket_8partOfSocketColor.PostStateMachineEvent("partOfSocketDeluxeV2");
		}

		#endregion

		#region Node PartOfSocket_7

		public void PartOfSocket_7_Default()
		{
			_partOfSocket_7.PostStateMachineEvent("default");
		}

		public void PartOfSocket_7_Highlight()
		{
			_partOfSocket_7.PostStateMachineEvent("highlight");
		}

		public void PartOfSocket_7_Fade()
		{
			_partOfSocket_7.PostStateMachineEvent("fade");
		}

		public void PartOfSocket_7partOfSocketColor_Blue()
		{
			_partOfSocket_7partOfSocketColor.PostStateMachineEvent(BucketBlue);
		}

		public void PartOfSocket_7partOfSocketColor_Silver()
		{
			_partOfSocket_7partOfSocketColor.PostStateMachineEvent(BucketSilver);
		}

		public void PartOfSocket_7partOfSocketColor_Golden()
		{
			_partOfSocket_7partOfSocketColor.PostStateMachineEvent(BucketGolden);
		}

		public void PartOfSocket_7partOfSocketColor_Red()
		{
			_partOfSocket_7partOfSocketColor.PostStateMachineEvent(BucketRed);
		}

		public void PartOfSocket_7partOfSocketColor_Green()
		{
			_partOfSocket_7partOfSocketColor.PostStateMachineEvent(BucketGreen);
		}

		public void PartOfSocket_7partOfSocketColor_PartOfSocketRegular()
		{
			_partOfSocket_7partOfSocketColor.PostStateMachineEvent("partOfSocketRegular");
		}

		public void PartOfSocket_7partOfSocketColor_PartOfSocketDeluxeV2()
		{
			_partOfSocket_7partOfSocketColor.PostStateMachineEvent("partOfSocketDeluxeV2");
		}

		#endregion

		#region Node PartOfSocket_6

		public void PartOfSocket_6_Default()
		{
			_partOfSocket_6.PostStateMachineEvent("default");
		}

		public void PartOfSocket_6_Highlight()
		{
			_partOfSocket_6.PostStateMachineEvent("highlight");
		}

		public void PartOfSocket_6_Fade()
		{
			_partOfSocket_6.PostStateMachineEvent("fade");
		}

		public void PartOfSocket_6partOfSocketColor_Blue()
		{
			_partOfSocket_6partOfSocketColor.PostStateMachineEvent(BucketBlue);
		}

		public void PartOfSocket_6partOfSocketColor_Silver()
		{
			_partOfSocket_6partOfSocketColor.PostStateMachineEvent(BucketSilver);
		}

		public void PartOfSocket_6partOfSocketColor_Golden()
		{
			_partOfSocket_6partOfSocketColor.PostStateMachineEvent(BucketGolden);
		}

		public void PartOfSocket_6partOfSocketColor_Red()
		{
			_partOfSocket_6partOfSocketColor.PostStateMachineEvent(BucketRed);
		}

		public void PartOfSocket_6partOfSocketColor_Green()
		{
			_partOfSocket_6partOfSocketColor.PostStateMachineEvent(BucketGreen);
		}

		public void PartOfSocket_6partOfSocketColor_PartOfSocketRegular()
		{
			_partOfSocket_6partOfSocketColor.PostStateMachineEvent("partOfSocketRegular");
		}

		public void PartOfSocket_6partOfSocketColor_PartOfSocketDeluxeV2()
		{
			_partOfSocket_6partOfSocketColor.PostStateMachineEvent("partOfSocketDeluxeV2");
		}

		#endregion

		#region Node PartOfSocket_5

		public void PartOfSocket_5_Default()
		{
			_partOfSocket_5.PostStateMachineEvent("default");
		}

		public void PartOfSocket_5_Highlight()
		{
			_partOfSocket_5.PostStateMachineEvent("highlight");
		}

		public void PartOfSocket_5_Fade()
		{
			_partOfSocket_5.PostStateMachineEvent("fade");
		}

		public void PartOfSocket_5partOfSocketColor_Blue()
		{
			_partOfSocket_5partOfSocketColor.PostStateMachineEvent(BucketBlue);
		}

		public void PartOfSocket_5partOfSocketColor_Silver()
		{
			_partOfSocket_5partOfSocketColor.PostStateMachineEvent(BucketSilver);
		}

		public void PartOfSocket_5partOfSocketColor_Golden()
		{
			_partOfSocket_5partOfSocketColor.PostStateMachineEvent(BucketGolden);
		}

		public void PartOfSocket_5partOfSocketColor_Red()
		{
			_partOfSocket_5partOfSocketColor.PostStateMachineEvent(BucketRed);
		}

		public void PartOfSocket_5partOfSocketColor_Green()
		{
			_partOfSocket_5partOfSocketColor.PostStateMachineEvent(BucketGreen);
		}

		public void PartOfSocket_5partOfSocketColor_PartOfSocketRegular()
		{
			_partOfSocket_5partOfSocketColor.PostStateMachineEvent("partOfSocketRegular");
		}

		public void PartOfSocket_5partOfSocketColor_PartOfSocketDeluxeV2()
		{
			_partOfSocket_5partOfSocketColor.PostStateMachineEvent("partOfSocketDeluxeV2");
		}

		#endregion

		#region Node PartOfSocket_4

		public void PartOfSocket_4_Default()
		{
			_partOfSocket_4.PostStateMachineEvent("default");
		}

		public void PartOfSocket_4_Highlight()
		{
			_partOfSocket_4.PostStateMachineEvent("highlight");
		}

		public void PartOfSocket_4_Fade()
		{
			_partOfSocket_4.PostStateMachineEvent("fade");
		}

		public void PartOfSocket_4partOfSocketColor_Blue()
		{
			_partOfSocket_4partOfSocketColor.PostStateMachineEvent(BucketBlue);
		}

		public void PartOfSocket_4partOfSocketColor_Silver()
		{
			_partOfSocket_4partOfSocketColor.PostStateMachineEvent(BucketSilver);
		}

		public void PartOfSocket_4partOfSocketColor_Golden()
		{
			_partOfSocket_4partOfSocketColor.PostStateMachineEvent(BucketGolden);
		}

		public void PartOfSocket_4partOfSocketColor_Red()
		{
			_partOfSocket_4partOfSocketColor.PostStateMachineEvent(BucketRed);
		}

		public void PartOfSocket_4partOfSocketColor_Green()
		{
			_partOfSocket_4partOfSocketColor.PostStateMachineEvent(BucketGreen);
		}

		public void PartOfSocket_4partOfSocketColor_PartOfSocketRegular()
		{
			_partOfSocket_4partOfSocketColor.PostStateMachineEvent("partOfSocketRegular");
		}

		public void PartOfSocket_4partOfSocketColor_PartOfSocketDeluxeV2()
		{
			_partOfSocket_4partOfSocketColor.PostStateMachineEvent("partOfSocketDeluxeV2");
		}

		#endregion

		#region Node PartOfSocket_3

		public void PartOfSocket_3_Default()
		{
			_partOfSocket_3.PostStateMachineEvent("default");
		}

		public void PartOfSocket_3_Highlight()
		{
			_partOfSocket_3.PostStateMachineEvent("highlight");
		}

		public void PartOfSocket_3_Fade()
		{
			_partOfSocket_3.PostStateMachineEvent("fade");
		}

		public void PartOfSocket_3partOfSocketColor_Blue()
		{
			_partOfSocket_3partOfSocketColor.PostStateMachineEvent(BucketBlue);
		}

		public void PartOfSocket_3partOfSocketColor_Silver()
		{
			_partOfSocket_3partOfSocketColor.PostStateMachineEvent(BucketSilver);
		}

		public void PartOfSocket_3partOfSocketColor_Golden()
		{
			_partOfSocket_3partOfSocketColor.PostStateMachineEvent(BucketGolden);
		}

		public void PartOfSocket_3partOfSocketColor_Red()
		{
			_partOfSocket_3partOfSocketColor.PostStateMachineEvent(BucketRed);
		}

		public void PartOfSocket_3partOfSocketColor_Green()
		{
			_partOfSocket_3partOfSocketColor.PostStateMachineEvent(BucketGreen);
		}

		public void PartOfSocket_3partOfSocketColor_PartOfSocketRegular()
		{
			_partOfSocket_3partOfSocketColor.PostStateMachineEvent("partOfSocketRegular");
		}

		public void PartOfSocket_3partOfSocketColor_PartOfSocketDeluxeV2()
		{
			_partOfSocket_3partOfSocketColor.PostStateMachineEvent("partOfSocketDeluxeV2");
		}

		#endregion

		#region Node PartOfSocket_2

		public void PartOfSocket_2_Default()
		{
			_partOfSocket_2.PostStateMachineEvent("default");
		}

		public void PartOfSocket_2_Highlight()
		{
			_partOfSocket_2.PostStateMachineEvent("highlight");
		}

		public void PartOfSocket_2_Fade()
		{
			_partOfSocket_2.PostStateMachineEvent("fade");
		}

		public void PartOfSocket_2partOfSocketColor_Blue()
		{
			_partOfSocket_2partOfSocketColor.PostStateMachineEvent(BucketBlue);
		}

		public void PartOfSocket_2partOfSocketColor_Silver()
		{
			_partOfSocket_2partOfSocketColor.PostStateMachineEvent(BucketSilver);
		}

		public void PartOfSocket_2partOfSocketColor_Golden()
		{
			_partOfSocket_2partOfSocketColor.PostStateMachineEvent(BucketGolden);
		}

		public void PartOfSocket_2partOfSocketColor_Red()
		{
			_partOfSocket_2partOfSocketColor.PostStateMachineEvent(BucketRed);
		}

		public void PartOfSocket_2partOfSocketColor_Green()
		{
			_partOfSocket_2partOfSocketColor.PostStateMachineEvent(BucketGreen);
		}

		public void PartOfSocket_2partOfSocketColor_PartOfSocketRegular()
		{
			_partOfSocket_2partOfSocketColor.PostStateMachineEvent("partOfSocketRegular");
		}

		public void PartOfSocket_2partOfSocketColor_PartOfSocketDeluxeV2()
		{
			_partOfSocket_2partOfSocketColor.PostStateMachineEvent("partOfSocketDeluxeV2");
		}

		#endregion

		#region Node PartOfSocket_1

		public void PartOfSocket_1_Default()
		{
			_partOfSocket_1.PostStateMachineEvent("default");
		}

		public void PartOfSocket_1_Highlight()
		{
			_partOfSocket_1.PostStateMachineEvent("highlight");
		}

		public void PartOfSocket_1_Fade()
		{
			_partOfSocket_1.PostStateMachineEvent("fade");
		}

		public void PartOfSocket_1partOfSocketColor_Blue()
		{
			_partOfSocket_1partOfSocketColor.PostStateMachineEvent(BucketBlue);
		}

		public void PartOfSocket_1partOfSocketColor_Silver()
		{
			_partOfSocket_1partOfSocketColor.PostStateMachineEvent(BucketSilver);
		}

		public void PartOfSocket_1partOfSocketColor_Golden()
		{
			_partOfSocket_1partOfSocketColor.PostStateMachineEvent(BucketGolden);
		}

		public void PartOfSocket_1partOfSocketColor_Red()
		{
			_partOfSocket_1partOfSocketColor.PostStateMachineEvent(BucketRed);
		}

		public void PartOfSocket_1partOfSocketColor_Green()
		{
			_partOfSocket_1partOfSocketColor.PostStateMachineEvent(BucketGreen);
		}

		public void PartOfSocket_1partOfSocketColor_PartOfSocketRegular()
		{
			_partOfSocket_1partOfSocketColor.PostStateMachineEvent("partOfSocketRegular");
		}

		public void PartOfSocket_1partOfSocketColor_PartOfSocketDeluxeV2()
		{
			_partOfSocket_1partOfSocketColor.PostStateMachineEvent("partOfSocketDeluxeV2");
		}

		#endregion

		#region Node PartOfSocket_0

		public void PartOfSocket_0_Default()
		{
			_partOfSocket_0.PostStateMachineEvent("default");
		}

		public void PartOfSocket_0_Highlight()
		{
			_partOfSocket_0.PostStateMachineEvent("highlight");
		}

		public void PartOfSocket_0_Fade()
		{
			_partOfSocket_0.PostStateMachineEvent("fade");
		}

		public void PartOfSocket_0partOfSocketColor_Blue()
		{
			_partOfSocket_0partOfSocketColor.PostStateMachineEvent(BucketBlue);
		}

		public void PartOfSocket_0partOfSocketColor_Silver()
		{
			_partOfSocket_0partOfSocketColor.PostStateMachineEvent(BucketSilver);
		}

		public void PartOfSocket_0partOfSocketColor_Golden()
		{
			_partOfSocket_0partOfSocketColor.PostStateMachineEvent(BucketGolden);
		}

		public void PartOfSocket_0partOfSocketColor_Red()
		{
			_partOfSocket_0partOfSocketColor.PostStateMachineEvent(BucketRed);
		}

		public void PartOfSocket_0partOfSocketColor_Green()
		{
			_partOfSocket_0partOfSocketColor.PostStateMachineEvent(BucketGreen);
		}

		public void PartOfSocket_0partOfSocketColor_PartOfSocketRegular()
		{
			_partOfSocket_0partOfSocketColor.PostStateMachineEvent("partOfSocketRegular");
		}

		public void PartOfSocket_0partOfSocketColor_PartOfSocketDeluxeV2()
		{
			_partOfSocket_0partOfSocketColor.PostStateMachineEvent("partOfSocketDeluxeV2");
		}

		#endregion

		#region Node ShimmerColor_0

		public void ShimmerColor_0_Blue()
		{
			_shimmerColor_0.PostStateMachineEvent(BucketBlue);
		}

		public void ShimmerColor_0_Silver()
		{
			_shimmerColor_0.PostStateMachineEvent(BucketSilver);
		}

		public void ShimmerColor_0_Golden()
		{
			_shimmerColor_0.PostStateMachineEvent(BucketGolden);
		}

		public void ShimmerColor_0_Red()
		{
			_shimmerColor_0.PostStateMachineEvent(BucketRed);
		}

		public void ShimmerColor_0_Green()
		{
			_shimmerColor_0.PostStateMachineEvent(BucketGreen);
		}

		#endregion

		#region Node Shimmer_0

		public void Shimmer_0_ShowShimmer()
		{
			_shimmer_0.PostStateMachineEvent("showShimmer");
		}

		public void Shimmer_0_DefaultShimmer()
		{
			_shimmer_0.PostStateMachineEvent("defaultShimmer");
		}

		public void Shimmer_0_AlphaShimmer()
		{
			_shimmer_0.PostStateMachineEvent(ShimmerAlphaState);
		}

		public void Shimmer_0_EmptyShimmer()
		{
			_shimmer_0.PostStateMachineEvent(ShimmerEmptyState);
		}

		#endregion

		#region Node ShimmerColor_1

		public void ShimmerColor_1_Blue()
		{
			_shimmerColor_1.PostStateMachineEvent(BucketBlue);
		}

		public void ShimmerColor_1_Silver()
		{
			_shimmerColor_1.PostStateMachineEvent(BucketSilver);
		}

		public void ShimmerColor_1_Golden()
		{
			_shimmerColor_1.PostStateMachineEvent(BucketGolden);
		}

		public void ShimmerColor_1_Red()
		{
			_shimmerColor_1.PostStateMachineEvent(BucketRed);
		}

		public void ShimmerColor_1_Green()
		{
			_shimmerColor_1.PostStateMachineEvent(BucketGreen);
		}

		#endregion

		#region Node Shimmer_1

		public void Shimmer_1_ShowShimmer()
		{
			_shimmer_1.PostStateMachineEvent("showShimmer");
		}

		#endregion

		#endregion
	}
}

#pragma warning restore 1591

#endif
