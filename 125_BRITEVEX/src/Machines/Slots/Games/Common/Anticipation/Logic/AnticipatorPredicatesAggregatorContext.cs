/*
 * Bundles the spin response, game field geometry and anticipation config that aggregator methods
 * read, as the consecutive aggregator does for its icon checks. The fields are readonly but hold
 * the references passed in.
 */
using System.Collections.Generic;
 using BRITEVEX.Machines.Networking.Model;
 
 namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic
 {
     public class AnticipatorPredicatesAggregatorContext
     {
         public readonly SpinResponseEx SpinContext;
         public readonly List<GameFieldGeometryModel> GameFieldsGeometryList;
         public readonly AnticipationBaseTypeConfig Config;
         
         public AnticipatorPredicatesAggregatorContext(SpinResponseEx spinContext, List<GameFieldGeometryModel> gameFieldsGeometryList, AnticipationBaseTypeConfig config)
         {
             SpinContext = spinContext;
             GameFieldsGeometryList = gameFieldsGeometryList;
             Config = config;
         }
     }
 }
