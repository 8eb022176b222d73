/*
 * Finds a path between two grid cells with A* search over eight-way moves. FindPath keeps an open
 * list and a closed list of PathNode objects. On each pass it expands the open node with the
 * lowest estimated total, using GetNeighbours to generate candidate steps that lie inside the
 * grid, appear in the allowed list and are not excluded. When the goal is taken from the open
 * list, GetPathForNode follows the CameFrom links back to rebuild the route as grid cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using BRITEVEX.SocialLift.Room.CellMap.Model.IsometricModel;
using BRITEVEX.SocialLift.Room.CellMap.Model;

namespace BRITEVEX.SocialLift.Room.CellMap.PathFinder.AAsterisk
{
    public class AAsterisk : IPathFinder
    {
        /// <summary>
        /// Every move, straight or diagonal, costs 1, which is what keeps the Chebyshev heuristic
        /// exact on an open grid.
        /// </summary>
        private const int DistanceBetweenNeighbours = 1;

        /// <summary>
        /// The route runs from start to goal and includes both; null means no route exists. The
        /// start cell itself is never checked against allowed or excludeCells.
        /// </summary>
        public IsometricCell[] FindPath(IsometricCell[][] grid, CellPosition startPosition, CellPosition goalPosition, CellPosition[] allowed, CellPosition[] excludeCells)
        {
            var closedSet = new List<PathNode>();
            var openSet = new List<PathNode>();

            var startNode = new PathNode
            {
                Position = startPosition,
                CameFrom = null,
                PathLengthFromStart = 0,
                HeuristicEstimatePathLength = GetHeuristicPathLength(startPosition, goalPosition)
            };

            openSet.Add(startNode);
            while (openSet.Count > 0)
            {
                // Each pass scans the whole open list for the node with the lowest g + h.
                var currentNode = openSet.MinBy(node => node.EstimateFullPathLength);
                // The goal is tested when a node is chosen for expansion, not when it is
                // discovered, so a cheaper route still waiting in the open list can win first.
                if (currentNode.Position == goalPosition)
                {
                    return GetPathForNode(currentNode, grid);
                }

                openSet.Remove(currentNode);
                closedSet.Add(currentNode);

                foreach (var neighbourNode in GetNeighbours(currentNode, goalPosition, grid, allowed, excludeCells))
                {
                    // Closed positions are never reopened; this holds up because the heuristic is
                    // consistent with unit steps, so each closed node already has its shortest g.
                    if (closedSet.Count(node => node.Position == neighbourNode.Position) > 0)
                        continue;
                    var openNode = openSet.FirstOrDefault(node =>
                        node.Position.Equals(neighbourNode.Position));

                    // A position already in the open list is re-parented to the current node only
                    // when the new route is shorter; for example, an open node with g 3 reached
                    // now with g 2 takes g 2 and CameFrom = current. The freshly built
                    // neighbourNode is then dropped, and h stays valid because the position is
                    // unchanged.
                    if (openNode == null)
                        openSet.Add(neighbourNode);
                    else
                    if (openNode.PathLengthFromStart > neighbourNode.PathLengthFromStart)
                    {
                        openNode.CameFrom = currentNode;
                        openNode.PathLengthFromStart = neighbourNode.PathLengthFromStart;
                    }
                }
            }
            // Reached only when the open list empties without meeting the goal.
            return null;
        }

        /// <summary>
        /// Chebyshev distance, which never overestimates when diagonal steps cost 1: from (0,0) to
        /// (2,2) it gives 2, matching the two moves needed, so the path found is a shortest one.
        /// </summary>
        private int GetHeuristicPathLength(CellPosition from, CellPosition to)
        {
            return Math.Max(Math.Abs(from.RowId - to.RowId), Math.Abs(from.ColumnId - to.ColumnId));
        }

        /// <summary>
        /// Follows CameFrom until the start node, whose link is null, then reverses the list so the
        /// route reads from start to goal.
        /// </summary>
        private IsometricCell[] GetPathForNode(PathNode pathNode, IsometricCell[][] grid)
        {
            var result = new List<IsometricCell>();
            var currentNode = pathNode;
            while (currentNode != null)
            {
                result.Add(grid[currentNode.Position.RowId][currentNode.Position.ColumnId]);
                currentNode = currentNode.CameFrom;
            }
            result.Reverse();
            return result.ToArray();
        }

        /// <summary>
        /// Both bounds checks use greed.Length, so the grid is assumed square, as
        /// IsometricGridBuilder builds it.
        /// </summary>
        private List<PathNode> GetNeighbours(PathNode pathNode, CellPosition goal, IsometricCell[][] greed, CellPosition[] allowed, CellPosition[] exclude)
        {
            var result = new List<PathNode>();
            var neighbours = new[]
            {
                new CellPosition(pathNode.Position.RowId + 1, pathNode.Position.ColumnId),
                new CellPosition(pathNode.Position.RowId - 1, pathNode.Position.ColumnId),
                new CellPosition(pathNode.Position.RowId, pathNode.Position.ColumnId + 1),
                new CellPosition(pathNode.Position.RowId, pathNode.Position.ColumnId - 1),
                new CellPosition(pathNode.Position.RowId + 1, pathNode.Position.ColumnId + 1),
                new CellPosition(pathNode.Position.RowId - 1, pathNode.Position.ColumnId - 1),
                new CellPosition(pathNode.Position.RowId - 1, pathNode.Position.ColumnId + 1),
                new CellPosition(pathNode.Position.RowId + 1, pathNode.Position.ColumnId - 1)
            };
            // The goal is removed from the blocked cells so that an occupied goal can still be
            // entered as the last step.
            var excludes = exclude.Where(cell => cell != goal).ToArray();

            foreach (var neighbourPosition in neighbours)
            {
                if (neighbourPosition.RowId < 0 || neighbourPosition.RowId >= greed.Length)
                    continue;
                if (neighbourPosition.ColumnId < 0 || neighbourPosition.ColumnId >= greed.Length)
                    continue;
                if (excludes.Contains(neighbourPosition))
                    continue;
                // allowed must list every walkable cell; an empty array yields no neighbours, so
                // only a start equal to the goal can succeed.
                if(!allowed.Contains(neighbourPosition))
                    continue;
                var neighbourNode = new PathNode
                {
                    Position = neighbourPosition,
                    CameFrom = pathNode,
                    PathLengthFromStart = pathNode.PathLengthFromStart + DistanceBetweenNeighbours,
                    HeuristicEstimatePathLength = GetHeuristicPathLength(neighbourPosition, goal)
                };
                result.Add(neighbourNode);
            }

            return result;
        }
    }
}
