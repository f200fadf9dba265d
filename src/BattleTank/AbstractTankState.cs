/*
 * Shared tank AI movement: states pick a grid cell, hand it to the controller's setAction with
 * onComplete as the callback, and use the actionComplete flag to wait until that move ends or
 * stalls before choosing another. Random mode heads straight for the main robot when a clear row
 * or column links them, otherwise it steps to a random free neighbour that avoids reversing.
 * Follow mode asks the path finder for the next cell toward the target each time the previous move
 * finishes. The fields move, thisOnGrid and targetPos carry the last chosen direction and cells
 * between these calls.
 */
namespace BattleTank
{
    using System;
    using System.Collections.Generic;
    using BaseGame;
    using UnityEngine;

    public class AbstractTankState : AbstractState
    {
        protected AIControl aiControl;
        protected UnityEntity unityEntity;
        protected Transform thisTransform;
        /// <summary>
        /// Snapshot of robot.model.hp taken at construction; subclass states compare it with the
        /// live value to notice damage and then refresh it.
        /// </summary>
        public float currentHP;
        public float intervalTimeShootNormal;
        public float intervalTimeShootSpecial;
        public Move move;
        protected Vector2 targetPos;
        protected Grid thisOnGrid;
        public float randSpeed;
        /// <summary>
        /// Entity followed by UpdateAIMoveFollow; while it is null, the first follow call fills it
        /// with the main robot and does nothing else.
        /// </summary>
        public Entity target;
        /// <summary>
        /// Seconds spent motionless while a move is still pending; after more than one second the
        /// move is treated as finished.
        /// </summary>
        private float standTime;
        /// <summary>
        /// Subclass states branch on this: 1 runs random wandering, 2 runs following the target.
        /// </summary>
        public int modeMovement = 1;

        public AbstractTankState(UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot)
        {
            unityEntity = getUnityEntity;
            thisTransform = getTransform;
            aiControl = getAIControl;
            controller = getAIControl;
            robot = getTankRobot;
            currentHP = robot.model.hp;
            modeMovement = 1;
            // Runs after thisTransform is assigned, since it reads the tank's position to set
            // thisOnGrid and targetPos.
            StartMoveAI();
            randSpeed = UnityEngine.Random.Range(0.5f, 1.5f);
        }

        public override void update()
        {
        }

        public void UpdateAIMoveRandom()
        {
            // Zero velocity counts as a finished move, so a tank that is stopped or blocked picks
            // a new cell instead of waiting for the callback.
            if (robot.unityEntity.thisRigidbody.velocity == Vector2.zero)
            {
                actionComplete = true;
            }

            if (actionComplete)
            {
                Grid targetGrid = getRandomMovePosition();
                // The flag is cleared only when setAction accepts the cell; a null cell or a
                // refused action leaves it set, so the next frame tries again.
                if (targetGrid != null && controller.action.setAction(targetGrid.x, targetGrid.y, onComplete,
                        null))
                {
                    actionComplete = false;
                }
            }
        }

        public override void onComplete()
        {
            actionComplete = true;
            base.onComplete();
        }

        public void SetupSpeed(float getSpeed)
        {
            randSpeed = getSpeed;
        }

        public void StartMoveAI()
        {
            // The integer overload excludes the upper bound, so the cast receives a value from 1
            // to 4.
            move = (Move)UnityEngine.Random.Range(1, 5);
            targetPos = Map.instance.OnGrid(this.thisTransform.position).pos;
            thisOnGrid = Map.instance.OnGrid(this.thisTransform.position);
        }

        public Grid getRandomMovePosition()
        {
            thisOnGrid = Map.instance.OnGrid(this.thisTransform.position);
            // A main robot whose transform is already gone cannot be aimed at, so the tank just
            // wanders.
            if (GameData.gamePlay.mainRobot != null && GameData.gamePlay.mainRobot.thisTransform == null)
                return FindDirection();
            
            Vector2 pos = Vector2.zero;
            if(GameData.gamePlay.mainRobot != null )
                pos= checkTargetRobot(Map.instance.getGrid(GameData.gamePlay.mainRobot.view.xN, GameData.gamePlay.mainRobot.view.yN));
                
            // checkTargetRobot signals no clear line with Vector2.zero, so a zero result falls
            // through to random wandering.
            if (pos != Vector2.zero)
            {
                targetPos = pos;
                return Map.instance.OnGrid(targetPos);
            }
            
            return FindDirection();
        }

        /// <summary>
        /// Candidate directions are the empty neighbours, leaving out the reverse of the current
        /// move; the loop draws among them until the drawn cell is empty, then stores the choice in
        /// move and targetPos. Example: moving Left with left and up empty and down blocked gives
        /// candidates Left and Up; Right is left out even if empty.
        /// </summary>
        protected Grid FindDirection()
        {
            Grid grid1 = Map.instance.GetGridLeft(thisOnGrid);
            Grid grid2 = Map.instance.GetGridRight(thisOnGrid);
            Grid grid3 = Map.instance.GetGridUp(thisOnGrid);
            Grid grid4 = Map.instance.GetGridDown(thisOnGrid);
            List<Move> listDirec = new List<Move>();
            if (move != Move.Right && grid1.isEmptyWithoutIgnore)
            {
                listDirec.Add(Move.Left);
            }

            if (move != Move.Left && grid2.isEmptyWithoutIgnore)
            {
                listDirec.Add(Move.Right);
            }

            if (move != Move.Down && grid3.isEmptyWithoutIgnore)
            {
                listDirec.Add(Move.Up);
            }

            if (move != Move.Up && grid4.isEmptyWithoutIgnore)
            {
                listDirec.Add(Move.Down);
            }

            // Only the reverse, or nothing, was open, so all four are allowed; the redraw loop
            // below rejects the blocked ones, letting a dead end turn back.
            if (listDirec.Count == 0)
            {
                listDirec.Add(Move.Left);
                listDirec.Add(Move.Right);
                listDirec.Add(Move.Up);
                listDirec.Add(Move.Down);
            }

            Grid target = null;

            do
            {
                // With all four neighbours blocked the redraw loop could not end, so null is
                // returned and the caller makes no move.
                if (!grid1.isEmptyWithoutIgnore && !grid2.isEmptyWithoutIgnore && !grid3.isEmptyWithoutIgnore &&
                    !grid4.isEmptyWithoutIgnore)
                {
                    return null;
                }

                Move rand = listDirec[UnityEngine.Random.Range(0, listDirec.Count)];
                switch (rand)
                {
                    case Move.Left:
                        target = grid1;
                        move = Move.Left;
                        break;

                    case Move.Right:
                        target = grid2;
                        move = Move.Right;
                        break;

                    case Move.Up:
                        target = grid3;
                        move = Move.Up;
                        break;

                    case Move.Down:
                        target = grid4;
                        move = Move.Down;
                        break;
                }
            } while (!target.isEmptyWithoutIgnore);

            targetPos = target.pos;

            return target;
        }

        /// <summary>
        /// Returns the target cell's position only when both cells share a column or a row and
        /// every cell between them, both ends included, is empty; otherwise Vector2.zero. Example:
        /// self at (3,5) and target at (3,8) checks y = 5, 6, 7 and 8 in column 3.
        /// </summary>
        protected Vector2 checkTargetRobot(Grid getGrid)
        {
            bool support = true;
            if (getGrid.x == thisOnGrid.x)
            {
                if (getGrid.y > thisOnGrid.y)
                {
                    for (int i = thisOnGrid.y; i <= getGrid.y; i++)
                    {
                        if (!Map.instance.getGrid(getGrid.x, i).isEmptyWithoutIgnore)
                        {
                            support = false;
                        }
                    }
                }
                else
                {
                    for (int i = thisOnGrid.y; i >= getGrid.y; i--)
                    {
                        if (!Map.instance.getGrid(getGrid.x, i).isEmptyWithoutIgnore)
                        {
                            support = false;
                        }
                    }
                }
            }
            else if (getGrid.y == thisOnGrid.y)
            {
                if (getGrid.x > thisOnGrid.x)
                {
                    for (int i = thisOnGrid.x; i <= getGrid.x; i++)
                    {
                        if (!Map.instance.getGrid(i, getGrid.y).isEmptyWithoutIgnore)
                        {
                            support = false;
                        }
                    }
                }
                else
                {
                    for (int i = thisOnGrid.x; i >= getGrid.x; i--)
                    {
                        if (!Map.instance.getGrid(i, getGrid.y).isEmptyWithoutIgnore)
                        {
                            support = false;
                        }
                    }
                }
            }
            else
            {
                support = false;
            }

            if (support)
            {
                return getGrid.pos;
           }
            else
                return Vector2.zero;
        }

        /// <summary>
        /// Reverses move and aims targetPos at the neighbour cell on the new side; the bounds
        /// checks leave the direction unchanged at the edge columns or rows. Example: moving Left
        /// at x = 5 becomes Right toward x = 6, while at x = 13 nothing changes.
        /// </summary>
        public void ChangeDirection()
        {
            switch (move)
            {
                case Move.Left:
                    if (thisOnGrid.x < 13)
                    {
                        targetPos = Map.instance.GetGridRight(thisOnGrid).pos;
                        move = Move.Right;
                    }

                    break;

                case Move.Right:
                    if (thisOnGrid.x > 1)
                    {
                        targetPos = Map.instance.GetGridLeft(thisOnGrid).pos;
                        move = Move.Left;
                    }

                    break;

                case Move.Up:
                    if (thisOnGrid.y > 1)
                    {
                        targetPos = Map.instance.GetGridDown(thisOnGrid).pos;
                        move = Move.Down;
                    }

                    break;

                case Move.Down:
                    if (thisOnGrid.y < 13)
                    {
                        targetPos = Map.instance.GetGridUp(thisOnGrid).pos;
                        move = Move.Up;
                    }

                    break;
            }
        }

        /// <summary>
        /// Plans a path from the tank's current cell to the given cell and returns the cell of the
        /// second path point; paths with fewer than two points give null.
        /// </summary>
        protected Grid getPositionFollowMove(Grid getGrid)
        {
            AstartPath path = aiControl.pathFinder.FindPath(getGrid.x, getGrid.y);
            if (path.pathArray.Count > 1)
            {
                Grid grid = Map.instance.getGrid(path.pathArray[1].x, path.pathArray[1].y);
                return grid;
            }

            return null;
        }

        public void UpdateAIMoveFollow()
        {
            if (target == null)
            {
                target = GameData.gamePlay.mainRobot;
                return;
            }

            // Stall detection: if the callback has not arrived and the tank stands still for over
            // one second of accumulated frame time, the move is abandoned so a new step is
            // planned.
            if (!actionComplete && robot.unityEntity.thisRigidbody.velocity == Vector2.zero)
            {
                standTime += UnityEngine.Time.deltaTime;
                if (standTime > 1)
                {
                    standTime = 0;
                    actionComplete = true;
                }
            }

            if (actionComplete)
            {
                // A target whose transform is gone ends this robot too.
                if (target.unityEntity.thisTransform == null)
                {
                    robot.Die();
                    return;
                }

                // Each completed step re-plans toward the target's current cell, so the chase
                // tracks a moving target one cell at a time.
                Grid targetGrid = getPositionFollowMove(Map.instance.OnGrid(target.unityEntity.thisTransform.position));
                if (targetGrid != null &&
                    controller.action.setAction(targetGrid.x, targetGrid.y, onComplete, null))
                {
                    actionComplete = false;
                }
            }
        }

        /// <summary>
        /// Moves to the cell containing the given position, but only when no other move is pending;
        /// it reuses onComplete as the callback.
        /// </summary>
        public void PushTurret(Vector3 getPosition)
        {
            Debug.Log("push turret : " + getPosition);
            if (actionComplete)
            {
                Grid targetGrid = Map.instance.OnGrid(getPosition);

                if (controller.action.setAction(targetGrid.x, targetGrid.y, onComplete,
                        null))
                {
                    actionComplete = false;
                }
            }   
        }

        private void onCompletePushTurret()
        {
            actionComplete = true;
            base.onComplete();    
        }
    }
}
