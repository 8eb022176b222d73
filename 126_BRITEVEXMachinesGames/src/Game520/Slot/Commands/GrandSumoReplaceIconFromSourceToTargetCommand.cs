/*
 * Rewrites a grid of view reels in place. An icon found in one of the source groups becomes the
 * target icon at that group's index, and an empty cell gets a random target icon. Groups are
 * checked in order, so the first group that contains an icon decides its replacement.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Games.Game520.Slot.Commands
{
    public class GrandSumoReplaceIconFromSourceToTargetCommand : ICommand
    {
        private readonly int[] _target;
        private readonly int[][] _source;
        private readonly List<List<int>> _viewReels;
        private readonly Random _random = new Random();

        public GrandSumoReplaceIconFromSourceToTargetCommand( List<List<int>> viewReels, int[] target, int[][] source )
        {
            _viewReels = viewReels;
            _target = target;
            _source = source;
        }

        public void Execute()
        {
            for ( var reelIndex = 0; reelIndex < _viewReels.Count; reelIndex++ )
            {
                // The row count is taken from the first reel, so every reel must be at least as
                // long as reel 0.
                for ( var lineIndex = 0; lineIndex < _viewReels[ 0 ].Count; lineIndex++ )
                {
                    for ( var j = 0; j < _source.Length; j++ )
                    {
                        // Zero marks an empty cell, which is filled on the first pass of the group
                        // loop, so an empty source array leaves zeros as they are.
                        if ( _viewReels[ reelIndex ][ lineIndex ] == 0 )
                        {
                            _viewReels[ reelIndex ][ lineIndex ] = NewRandomIcon();
                            break;
                        }

                        if ( Array.IndexOf( _source[ j ], _viewReels[ reelIndex ][ lineIndex ] ) > -1 )
                        {
                            // Target and source are paired by index, so target needs at least as
                            // many entries as source has groups.
                            _viewReels[ reelIndex ][ lineIndex ] = _target[ j ];
                            break;
                        }
                    }
                }
            }
        }

        private int NewRandomIcon()
        {
            return _target[ _random.Next( 0, _target.Length ) ];
        }
    }
}
