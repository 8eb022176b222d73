/*
 * Base for response adapters. It holds one instance of each shared converter per adapter and
 * applies path-keyed converter tables to a response. `MapResponses` looks up each table key as a
 * JSON path and passes the matched token and the target response to the paired action.
 * `GetViewReels` turns position tokens whose names end in two numeric parts into a jagged grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JsonParser.Contract;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;
using BRITEVEX.GameNRE.Model;


namespace BRITEVEX.MAAS.Machines.Adapter
{
    public abstract class MaasResponseAdapterBase
    {
        /// <summary>
        /// These converter instances are created once for each adapter object, and derived adapters
        /// reuse them for every response that adapter handles.
        /// </summary>
        protected readonly IMaasResponseConverter MaasWinCombinationsConverter = new MaasWinCombinationsConverter();
        protected readonly IMaasResponseConverter MaasRouteConverter = new MaasRouteConverter();
        protected readonly IMaasResponseConverter MaasBonusCombinationsConverter = new MaasBonusCombinationsConverter();
        protected readonly IMaasResponseConverter MaasMysteryIconConverter = new MaasMysteryIconConverter();
        protected readonly IMaasResponseConverter MaasIconReplacementConverter = new MaasIconReplacementConverter();
        protected readonly IMaasResponseConverter MaasPersonalJackpotWonConverter = new MaasPersonalJackpotWonConverter();
        
        protected readonly IMaasResponseConverter MaasFreeSpinConverter = new MaasFreeSpinConverter();
        protected readonly IMaasResponseConverter MaasProgressionConverter = new MaasProgressionConverter();
                                                                             
        protected readonly IMaasResponseConverter MaasExternalGameOnStartConverter = new MaasExternalGameOnStartConvertor();
        protected readonly IMaasResponseConverter MaasExternalGameOnSpinConverter = new MaasExternalGameOnSpinConvertor();
        protected readonly IMaasResponseConverter MaasSharedCouponsConverter = new MaasSharedCouponsConverter();

        /// <summary>
        /// For each key in the table, selects the token at that path. Keys with no match are
        /// skipped, and so are entries whose action is null, through the `?.Invoke`. Each action
        /// writes into `nreResponse` directly, so nothing is returned.
        /// </summary>
        protected void MapResponses<T>(IJsonToken maasResponse, T nreResponse, Dictionary<string, Action<IJsonToken, T>> responseMapping)
        {
            foreach (var pair in responseMapping)
            {
                IJsonToken token = maasResponse.SelectToken(pair.Key);
                if(token == null)
                    continue;

                pair.Value?.Invoke(token, nreResponse);
            }
        }

        protected static int[][] GetViewReels(IJsonToken positions)
        {
            var items = new List<Tuple<int, int, int>>();
            int maxI = 0, maxJ = 0;
            foreach (IJsonToken item in positions)
            {
                // The last path segment must split on '_' into at least three parts, the second
                // and third numeric. For a segment like `x_2_1`, i is 2 and j is 1. Fewer parts
                // throws `IndexOutOfRangeException`, and non-numeric parts throw
                // `FormatException`.
                var parts = item.Path.Split('.').Last().Split('_');
                var i = int.Parse(parts[1]);
                var j = int.Parse(parts[2]);
                maxI = Math.Max(maxI, i);
                maxJ = Math.Max(maxJ, j);
                var value = item.ToObject<int>();
                items.Add(new Tuple<int, int, int>(i, j, value));
            }

            // The outer array is indexed by j and the inner by i, each sized max+1. The `x_2_1`
            // example lands in res[1][2], and cells with no token stay 0. Empty input yields one
            // row holding a single 0.
            var res = new int[maxJ + 1][];

            for (int i = 0; i < maxJ + 1; i++)
            {
                res[i] = new int[maxI + 1];
            }

            foreach (Tuple<int, int, int> item in items)
            {
                res[item.Item2][item.Item1] = item.Item3;
            }

            return res;
        }
    }
}
