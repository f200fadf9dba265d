/*
 * Grid path search: each call builds a cell-ID table and a node list from the map, hands them to
 * the game-wide path finder, and wraps the resulting points in an AstartPath whose cost is -1 for
 * no path and 10 otherwise. The integer overload starts from the robot's current cell.
 */
using BaseGame;

namespace BattleTank
{
    using System.Collections.Generic;
    using UnityEngine;

    public class RoadSearch : IRoadSearch
    {
        private AbstractRobot robot;

        public RoadSearch(AbstractRobot getAIRobot, AIControl getAIControl)
        {
            robot = getAIRobot;
        }

        public AstartPath FindPath(Grid ballOrgin, Grid ballDest, bool getIsCostNode)
        {
            int height = GameData.gameDesign.MAP_HEIGHT;
            int width = GameData.gameDesign.MAP_WIDTH;
            int[][] MAP = new int[height][];
            for (int i = 0; i < height; i++)
            {
                MAP[i] = new int[width];
            }

            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    // Cell IDs run row by row: the cell at column j, row i gets i × width + j, so
                    // with width 15 the cell at column 2, row 3 gets 47.
                    MAP[j][i] = (i * width) + j;
                }
            }

            List<INodePathFinder> tmpListNode = new List<INodePathFinder>();
            // Nodes are listed column by column, reading mapArr[x][y].
            for (int j = 0; j < GameData.gameDesign.MAP_WIDTH; j++)
            {
                for (int i = 0; i < GameData.gameDesign.MAP_HEIGHT; i++)
                {
                    tmpListNode.Add(Map.instance.mapArr[j][i]);
                }
            }

            GameData.gamePlay.pathFinder.Create2DMap(ballOrgin, tmpListNode, MAP, height, width);     
            GameData.gamePlay.pathFinder.FindPath(ballOrgin.pos, ballDest.pos);

            List<Vector3> tmpStack = new List<Vector3>();
            // The shared finder's points are copied into a new list before conversion, which
            // truncates coordinates to whole cells.
            for (int i = 0; i < GameData.gamePlay.pathFinder.Path.Count; i++)
            {
                tmpStack.Add(GameData.gamePlay.pathFinder.Path[i]);
            }

            AstartPath path = new AstartPath(tmpStack);

            if (tmpStack.Count == 0)
            {
                path.cost = -1;
            }
            else
            {
                path.cost = 10;
            }

            return path;
        }

        public AstartPath FindPath(int getX, int getY, bool getIsCostNode = false)
        {
            Grid ballOrgin = Map.instance.OnGrid(robot.thisTransform.position);
            Grid ballDest = Map.instance.mapArr[getX][getY];
            return FindPath(ballOrgin, ballDest, getIsCostNode);
        }
    }
}
