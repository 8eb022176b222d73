/*
 * Static conversions used by the response providers: reel matrix transposition, win-type mapping
 * from text or numeric codes, and flattening of view reels into per-position icon records.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Networking.Providers
{
	public static class ProviderHelper
	{
		/// <summary>
		/// Transposes the matrix: reels[j][i] becomes result[i][j], so a 2×3 input gives 3 lists of
		/// 2. reels needs at least one row, and every row must be at least as long as the first.
		/// </summary>
		public static List<List<int>> FlipReels(int[][] reels)
		{
			var resultReels = new List<List<int>>();

			for (var i = 0; i < reels[0].Length; i++)
			{
				resultReels.Add(new List<int>());

				for (var j = 0; j < reels.Length; j++)
				{
					resultReels[i].Add(reels[j][i]);
				}
			}

			return resultReels;
		}

		public static WinType GetWinType(string winType)
		{
			// Matching is exact and case-sensitive. Any other text, including null, maps to
			// Normal.
			switch (winType)
			{
				case "BIGWIN":
					return WinType.BigWin;
				case "BIGWIN_AND_DUST":
					return WinType.BigWinAndDust;
				case "MEGA_WIN":
					return WinType.MegaWin;
				default:
					return WinType.Normal;
			}
		}

		public static WinType GetWinType(int[] winTypes)
		{
			if (winTypes == null)
				return WinType.Normal;

			// The checks run from the highest win type down, so a code array holding both 101 and
			// 103 gives MegaWin.
			bool megaWin = 0 <= System.Array.IndexOf(winTypes, 103);
			if (megaWin)
				return WinType.MegaWin;
			bool bigWinAndDust = 0 <= System.Array.IndexOf(winTypes, 102);
			if (bigWinAndDust)
				return WinType.BigWinAndDust;
			bool bigWin = 0 <= System.Array.IndexOf(winTypes, 101);
			if (bigWin)
				return WinType.BigWin;
			return WinType.Normal;
		}
		
		public static IReadOnlyList<ReelLinePositionIconInfo> ConvertViewReels(IReadOnlyList<IReadOnlyList<int>> viewReels, int gameFieldIndex = 0)
		{
		    List<ReelLinePositionIconInfo> infos = new List<ReelLinePositionIconInfo>();

			for (int r = 0; r < viewReels.Count; r++)
			{
				for (int l = 0; l < viewReels[r].Count; l++)
				{
					int icon = viewReels[r][l];
					// The linear index is computed from reel, line and the number of reels.
					// gameFieldIndex is copied unchanged onto every record.
					int index = LinearMatrixUtils.GetLinearIndex(r, l, viewReels.Count);
					infos.Add(new ReelLinePositionIconInfo(r, l, index, icon, gameFieldIndex));
				}
			}	
			
			return infos;
		}
	}
}
