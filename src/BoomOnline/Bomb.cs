/*
 * A placed bomb with a fuse, a cross-shaped explosion and a kicked-flight mode. Each game update
 * calls gameEngine, which moves through three states: bombEngine runs every delegate in _engineArr
 * (normally takeCount, then updateBombPos) until the fuse ends, ended runs during the flame phase,
 * and null ends all work. blast marks fire on the map and records the burned cells in _blastArr,
 * and ended later clears them, removes the flame objects and disposes the bomb. startFly swaps the
 * countdown for kickedFly, and resetEngine restores it after landing. Subclasses change behaviour
 * by overriding init, blastMode, setMapInfo, blast and ended.
 */
using UnityEngine;
using static UnityEngine.Object;
using System.Collections.Generic;


namespace BoomOnline
{
    using static BaseGame.BaseUnity3D;

    public class Bomb : AbstractBomb
    {
        protected bool isSpikeBomb = false;
        protected bool isHeartWithBomb = false;

        protected DelegateUpdate gameEngine;
        public int possibleBlastTime = -1;

        public bool isFlying = false;		//是否處於移動狀態
        public int bombPow;
        public HitMove hitMove;
        public int shootSpeed;
        public bool isMovedByBasket = false;


        /// <summary>
        /// _time is the fuse counter in design frames; _continueTime counts the flame phase handled
        /// by ended.
        /// </summary>
        protected float _time = 0f;
        protected float _continueTime = 0f;
        /// <summary>
        /// Cells set on fire by the last blast; deleFire walks this list to clear them.
        /// </summary>
        protected List<Point> _blastArr;
        protected string _bombMc;
        protected string _blastMc;
        protected bool hitself;
        protected bool _isBlast;

        protected GameObject _mc;
        private List<GameObject> _blastDisplayArr;
        private float PROP_SCALE = 1.2f;

        protected int _blastTime;
        /// <summary>
        /// Static, and every constructor overwrites it with GAME_FRAMERATE*2 before init reads it.
        /// </summary>
        private static int _normalBlastTime = 80;

        protected List<DelegateUpdate> _engineArr;
        protected DelegateShootFuncDeputize _shootFuncDeputize;

        public Bomb(UnityEntity getUnityEntity, GamePlay getGamePlay, IBombAdder getBombAdder, int getPrevX = -1, int getPrevY = -1)
            : base(getGamePlay, getBombAdder)
        {
            unityEntity = getUnityEntity;
            thisTransform = unityEntity.thisTransform;
            // Replaces the map taken in the base constructor with Map.instance.
            map = Map.instance;
            _mc = unityEntity.imgObj.gameObject;

            // Must run before init, because blastMode copies this value into _blastTime.
            _normalBlastTime = GameData.gameDesign.GAME_FRAMERATE * 2;

            // The given cell (default -1) seeds both the previous and the cached grid;
            // updateBombPos later compares the live position against it.
            _prevXGrid = getPrevX;
            _xN = getPrevX;
            _prevYGrid = getPrevY;
            _yN = getPrevY;

            name = "BOMB";

            // init is virtual, so a subclass override runs here, before the subclass constructor
            // body.
            init();
        }

        public int blastTime
        {
            set { _blastTime = value; }
            get { return _blastTime; }
        }

        public List<DelegateUpdate> engineArr
        {
            get { return _engineArr; }
        }

        public DelegateShootFuncDeputize shootFuncDeputize
        {
            set { _shootFuncDeputize = value; }
            get { return _shootFuncDeputize; }
        }

        /// <summary>
        /// Fuse time remaining, truncated: _blastTime 60 and _time 45.5 give 14.
        /// </summary>
        public int leavingsTime
        {
            get { return (int)(_blastTime - _time); }
        }

        /// <summary>
        /// Elapsed fuse time times ten, truncated: _time 3.27 gives 32.
        /// </summary>
        public int nodeCost
        {
            get { return (int)(_time * 10); }

        }

        protected virtual void init()
        {
            hitMove = new HitMove(this);
            canDestroy = true;
            _isBlast = false;
            isMovedByBasket = false;

            setBombPow();
            setBombPosition();
            // setMapInfo registers the bomb at the cell rounded from its transform position (xN,
            // yN), not at the constructor arguments.
            setMapInfo();

            _continueTime = 0f;
            blastMode();
            _blastArr = new List<Point>();

            gameEngine = bombEngine;
            // These replace the GRID_SIZE item sizes set by AbstractObject.
            itemW = 30;
            itemH = 30;
        }

        protected void setBombPow()
        {
            // A bomb whose adder is not a robot always has range 1.
            if (_bombAdder is AbstractRobot)
                bombPow = (_bombAdder as AbstractRobot).bombPow;
            else
                bombPow = 1;
        }

        protected void setBombPosition()
        {
            if (_xN == _yN && _xN == -1)
            {

            }
        }

        protected virtual void setMapInfo()
        {
            map.addBomb(xN, yN, this);
        }

        protected virtual void blastMode()
        {
            // Resets the fuse and builds the default engine: takeCount counts down, and
            // updateBombPos keeps the map entry on the current cell.
            _time = 0f;
            _blastTime = _normalBlastTime;
            _engineArr = new List<DelegateUpdate>();
            _engineArr.Add(takeCount);
            _engineArr.Add(updateBombPos);
        }

        public override void dispose()
        {
            // With an empty engine list, later bombEngine calls do nothing; dropping the adder
            // also stops owner credit and the owner self-kill check.
            _engineArr = new List<DelegateUpdate>();
            _blastArr = null;
            _blastDisplayArr = null;
            _blastMc = null;
            _bombAdder = null;
        }

        /// <summary>
        /// When the rounded position reaches a new cell, the bomb is added at the new cell before
        /// being removed from the old one, and the new cell becomes the previous one. Example:
        /// sliding from (2,3) until x rounds to 3 adds at (3,3), then removes at (2,3).
        /// </summary>
        public void updateBombPos()
        {
            _xN = this.xN;
            _yN = this.yN;
            if (_xN != _prevXGrid || _yN != _prevYGrid)
            {
                Debug.Log("new x : " + _xN);
                Debug.Log("new y : " + _yN);             
                Debug.Log("x : " + _prevXGrid);
                Debug.Log("y : " + _prevYGrid);
                map.addBomb(_xN, _yN, this);
                map.deleBomb(_prevXGrid, _prevYGrid, this);

                _prevXGrid = _xN;
                _prevYGrid = _yN;
            }
        }

        public override void UpdateGame()
        {
            if (gameEngine != null)
                gameEngine();
        }

        public void bombEngine()
        {
            // Iterates over a copy so that delegates such as startFly, kickedFly and resetEngine
            // can change the engine list during the loop.
            foreach (DelegateUpdate update in _engineArr.ToArray())
            {
                update();
            }
        }

        public virtual void ended()
        {
            // The check comes before the increment, so cleanup happens on the first update after
            // _continueTime passes GAME_FRAMERATE*0.5, about half a second into the flame phase.
            if (_continueTime > GameData.gameDesign.GAME_FRAMERATE * 0.5f)
            {

                map.deleBomb(_xN, _yN, this);
                gameEngine = null;
                deleFire();
                onRemoveBlastDisplay();
                dispose();
            }
            _continueTime += 1 * Time.deltaTime * GameData.gameDesign.GAME_FRAMERATE;
        }

        protected void takeCount()
        {
            AbstractRobot tempRobot;
            // A HeartWithBomb never explodes from its fuse here, and its _time keeps growing.
            // gameEngine is cleared before blast so that blast can set it to ended.
            if (_time > _blastTime && _isBlast == false && isHeartWithBomb==false)
            {

                gameEngine = null;
                if (_bombAdder != null && _bombAdder is AbstractRobot)
                {
                    tempRobot = _bombAdder as AbstractRobot;
                    if (tempRobot != null && tempRobot.model != null)		//////因為他的robot可能是StarMonster 的 tailArr內已經被delete過的item，他的robot是Null
                        tempRobot.deleteBomb(this);
                }

                blast();
            }
            else
            {
                // Scaled by GAME_FRAMERATE, so _time is counted in design frames: with
                // GAME_FRAMERATE 30, _blastTime is 60 and the bomb explodes after about two
                // seconds at any frame rate.
                _time += 1 * Time.deltaTime * GameData.gameDesign.GAME_FRAMERATE;
            }
        }

        /// <summary>
        /// Explodes at once, skipping both the fuse and the heart check, unlike forceBlast, which
        /// only advances the timer.
        /// </summary>
        public void ForceBlast()
        {
            AbstractRobot tempRobot;
            gameEngine = null;
            if (_bombAdder != null && _bombAdder is AbstractRobot)
            {
                tempRobot = _bombAdder as AbstractRobot;
                if (tempRobot != null && tempRobot.model != null)
                    tempRobot.deleteBomb(this);
            }

            blast();
        }

        /// <summary>
        /// Tears the bomb down without exploding: owner bookkeeping, map entry, fire cells and
        /// flame objects, then the Unity entity.
        /// </summary>
        public void RemoveBomb()
        {
            if (_bombAdder != null && _bombAdder is AbstractRobot)
            {
                AbstractRobot tempRobot = _bombAdder as AbstractRobot;
                if (tempRobot != null && tempRobot.model != null)		//////因為他的robot可能是StarMonster 的 tailArr內已經被delete過的item，他的robot是Null
                    tempRobot.deleteBomb(this);
            }

            map.deleBomb(_xN, _yN, this);
            gameEngine = null;
            deleFire();
            onRemoveBlastDisplay();
            dispose();
            this.unityEntity.Destroy();
        }

        /// <summary>
        /// Takes effect on the next takeCount call, and only for a bomb whose engine still runs
        /// takeCount and that is not a HeartWithBomb.
        /// </summary>
        public void forceBlast()
        {
            _time = _blastTime + 1;
        }

        protected virtual void blast()
        {
            bool okay2BlastUp = false;
            bool okay2BlastDown = false;
            bool okay2BlastLeft = false;
            bool okay2BlastRight = false;
            Point startPoint;
            Point tempPoint;

            int xNum;
            int yNum;
            int i;

            GameObject tempBlast;		//爆炸效果物件
            // _isBlast prevents a second explosion; if it is already set, gameEngine stays as the
            // caller left it.
            if (_isBlast == false)
            {
                _isBlast = true;
                // Hides the bomb sprite; the flame objects created below take its place.
                _mc.gameObject.SetActive(false);

                okay2BlastUp = true;
                okay2BlastDown = true;
                okay2BlastLeft = true;
                okay2BlastRight = true;
                startPoint = new Point(xN, yN);
                map.setFire(xN, yN, true);
                xNum = xN;
                yNum = yN;
                _blastArr = new List<Point>();
                _blastArr.Add(startPoint);
                // On the centre cell, robots (including the owner) and items are hit; hitItem
                // skips it when it equals the stored previous grid.
                hitRobotUnderPoint(xN, yN);
                hitItem(xN, yN);

                _blastDisplayArr = new List<GameObject>();

                // Each step i extends all four arms by one cell, in the order up, down, left,
                // right. Example: bombPow 2 at (5,5) visits (5,6), (5,4), (4,5), (6,5), then
                // (5,7), (5,3), (3,5), (7,5).
                for (i = 1; i < bombPow + 1; i++)
                {
                    if (okay2BlastUp && yNum + i < GameData.gameDesign.MAP_HEIGHT)
                    {
                        // Precedence groups this as empty OR (item present AND destroyable AND not
                        // a Bomb), so flames are drawn onto empty cells and breakable non-bomb
                        // items, but never onto other bombs.
                        if (map.isEmptyWithouIgnore(xNum, yNum + i) || map.getItem(xNum, yNum + i) != null && map.getItem(xNum, yNum + i).canDestroy == true && (map.getItem(xNum, yNum + i) is Bomb) == false)
                        {
                            if (i == bombPow)
                                tempBlast = Instantiate(GameData.objData.verticalExplosive, Map.instance.getGrid(xNum, yNum + i).pos, Quaternion.identity) as GameObject;
                            else
                                tempBlast = Instantiate(GameData.objData.verticalExplosive, Map.instance.getGrid(xNum, yNum + i).pos, Quaternion.identity) as GameObject;

                            //set mapAssets fire and blast effect
                            map.setFire(xNum, yNum + i, true);
                            tempPoint = new Point(xNum, yNum + i);
                            _blastArr.Add(tempPoint);

                            _blastDisplayArr.Add(tempBlast);
                        }

                        //donesn't need to blast further when there is block up there
                        if (!map.isEmptyWithouIgnore(xNum, yNum + i))
                        {
                            // An occupied cell ends this arm only when isBombCanNotPass says so
                            // (isSpikeBomb is passed in); otherwise the arm continues past it. On
                            // an occupied cell only items are hit, not robots.
                            if (map.isBombCanNotPass(isSpikeBomb, xNum, yNum + i))
                                okay2BlastUp = false;

                            hitItem(xNum, yNum + i);
                        }
                        else
                        {
                            // On an empty cell both items and robots are hit, so robots are
                            // reached only through cells the map reports as empty.
                            hitItem(xNum, yNum + i);
                            hitRobotUnderPoint(xNum, yNum + i);
                        }
                    }
                    // Down and left are bounded at index 0, up and right at MAP_HEIGHT and
                    // MAP_WIDTH; once a step is out of range, every later step of that arm fails
                    // the same test.
                    if (okay2BlastDown && yNum - i > -1)
                    {
                        if (map.isEmptyWithouIgnore(xNum, yNum - i) || map.getItem(xNum, yNum - i) != null && map.getItem(xNum, yNum - i).canDestroy == true && (map.getItem(xNum, yNum - i) is Bomb) == false)
                        {
                            if (i == bombPow)
                                tempBlast = Instantiate(GameData.objData.verticalExplosive, Map.instance.getGrid(xNum, yNum - i).pos, Quaternion.identity) as GameObject;
                            else
                                tempBlast = Instantiate(GameData.objData.verticalExplosive, Map.instance.getGrid(xNum, yNum - i).pos, Quaternion.identity) as GameObject;

                            //set mapAssets fire and blast effect
                            map.setFire(xNum, yNum - i, true);
                            tempPoint = new Point(xNum, yNum - i);
                            _blastArr.Add(tempPoint);

                            _blastDisplayArr.Add(tempBlast);
                        }

                        //donesn't need to blast further when there is block downer
                        if (!map.isEmptyWithouIgnore(xNum, yNum - i))
                        {
                            if (map.isBombCanNotPass(isSpikeBomb, xNum, yNum - i))
                                okay2BlastDown = false;

                            hitItem(xNum, yNum - i);

                        }
                        else
                        {
                            hitItem(xNum, yNum - i);
                            hitRobotUnderPoint(xNum, yNum - i);
                        }
                    }
                    if (okay2BlastLeft && xNum - i > -1)
                    {
                        if (map.isEmptyWithouIgnore(xNum - i, yNum) || map.getItem(xNum - i, yNum) != null && map.getItem(xNum - i, yNum).canDestroy == true && (map.getItem(xNum - i, yNum) is Bomb) == false)
                        {
                            if (i == bombPow)
                                tempBlast = Instantiate(GameData.objData.horizontalExplosive, Map.instance.getGrid(xNum - i, yNum).pos, Quaternion.identity) as GameObject;
                            else
                                tempBlast = Instantiate(GameData.objData.horizontalExplosive, Map.instance.getGrid(xNum - i, yNum).pos, Quaternion.identity) as GameObject;

                            //set mapAssets fire and blast effect
                            map.setFire(xNum - i, yNum, true);
                            tempPoint = new Point(xNum - i, yNum);
                            _blastArr.Add(tempPoint);

                            _blastDisplayArr.Add(tempBlast);
                        }

                        //donesn't need to blast further when there is block left there
                        if (!map.isEmptyWithouIgnore(xNum - i, yNum))
                        {
                            if (map.isBombCanNotPass(isSpikeBomb, xNum - i, yNum))
                                okay2BlastLeft = false;

                            hitItem(xNum - i, yNum);
                        }
                        else
                        {
                            hitItem(xNum - i, yNum);
                            hitRobotUnderPoint(xNum - i, yNum);
                        }
                    }
                    if (okay2BlastRight && xNum + i < GameData.gameDesign.MAP_WIDTH)
                    {
                        if (map.isEmptyWithouIgnore(xNum + i, yNum) || map.getItem(xNum + i, yNum) != null && map.getItem(xNum + i, yNum).canDestroy == true && (map.getItem(xNum + i, yNum) is Bomb) == false)
                        {
                            if (i == bombPow)
                                tempBlast = Instantiate(GameData.objData.horizontalExplosive, Map.instance.getGrid(xNum + i, yNum).pos, Quaternion.identity) as GameObject;
                            else
                                tempBlast = Instantiate(GameData.objData.horizontalExplosive, Map.instance.getGrid(xNum + i, yNum).pos, Quaternion.identity) as GameObject;

                            //set mapAssets fire and blast effect
                            map.setFire(xNum + i, yNum, true);
                            tempPoint = new Point(xNum + i, yNum);
                            _blastArr.Add(tempPoint);

                            _blastDisplayArr.Add(tempBlast);
                        }

                        //donesn't need to blast further when there is block right there
                        if (!map.isEmptyWithouIgnore(xNum + i, yNum))
                        {
                            if (map.isBombCanNotPass(isSpikeBomb, xNum + i, yNum))
                                okay2BlastRight = false;

                            hitItem(xNum + i, yNum);

                        }

                        else
                        {
                            hitItem(xNum + i, yNum);
                            hitRobotUnderPoint(xNum + i, yNum);
                        }
                    }
                }

                // The centre flame is created after the arms, so it is the last entry of
                // _blastDisplayArr.
                tempBlast = Instantiate(GameData.objData.explosive, Map.instance.getGrid(xNum, yNum).pos, Quaternion.identity) as GameObject;

                _blastDisplayArr.Add(tempBlast);
                // Hands control to ended for the flame phase.
                gameEngine = ended;

            }
        }

        protected void deleFire()
        {
            int i = 0;
            if (_blastArr != null)
            {
                for (i = 0; i < _blastArr.Count; i++)
                {
                    map.setFire(_blastArr[i].x, _blastArr[i].y, false);
                    // Each burned cell also has its node cost set back to 1 when its fire is
                    // cleared.
                    map.setNodeCost(_blastArr[i].x, _blastArr[i].y, 1);
                }
            }
        }

        private void onRemoveBlastDisplay()
        {
            if (_blastDisplayArr != null)
            {
                foreach (GameObject mc in _blastDisplayArr)
                {
                    Destroy(mc);		//移除爆炸動畫
                }
                // Set to null so that a second call does nothing.
                _blastDisplayArr = null;
            }
        }

        /// <summary>
        /// Reports every direction as kickable.
        /// </summary>
        public bool checkKickable(string getDirection)
        {
            return true;
        }


        /// <summary>
        /// Sets isFlying, takes the bomb off the map at its cached cell, hands takeCount to
        /// safeRemove and adds kickedFly to the engine.
        /// </summary>
        public void startFly()		//跳起之
        {
            isFlying = true;
            gamePlay.map.deleBomb(_xN, _yN, this);

            safeRemove<DelegateUpdate>(engineArr, takeCount);
            engineArr.Add(kickedFly);
        }

        public void leftAfoul(int getSpeed)
        {
            hitMove.leftAfoul(getSpeed);
        }

        public void rightAfoul(int getSpeed)
        {
            hitMove.rightAfoul(getSpeed);
        }

        public void upAfoul(int getSpeed)
        {
            hitMove.upAfoul(getSpeed);
        }

        public void downAfoul(int getSpeed)
        {
            hitMove.downAfoul(getSpeed);
        }

        /// <summary>
        /// On each flight update the bomb moves through the direction delegate, updates its cell
        /// and holds _time at 0, so the fuse starts again from zero after landing.
        /// </summary>
        private void kickedFly()		//在飛行時執行
        {
            shootFunc();
            updateBombPos();
            _time = 0;
            if (hitMove.hasHit || hitMove.hasHitRobot)	//如果有打到東西~~~~或時間過了，代表結束
            {
                if (engineArr.Contains(kickedFly))
                    engineArr.Remove(kickedFly);

                shootSpeed = 0;
                _shootFuncDeputize = null;
                // On landing the bomb is re-added at its current cell and the default engine is
                // rebuilt, so the countdown runs again from the _time of 0 set above.
                resetMap();
                resetEngine();
                updateBombPos();
            }
        }

        public virtual void shootFunc()
        {
            if (_shootFuncDeputize != null)
                _shootFuncDeputize(shootSpeed);
        }

        public void resetEngine()
        {
            _engineArr = new List<DelegateUpdate>();
            _engineArr.Add(takeCount);
            _engineArr.Add(updateBombPos);
        }

        public void resetMap()
        {
            map.addBomb(xN, yN, this);
        }

        /// <summary>
        /// Pairs with reAddToMap: the map entry is dropped, canDestroy is cleared and the engine
        /// stops, which pauses the fuse at its current _time.
        /// </summary>
        public void removeFromMap()
        {
            this.canDestroy = false;
            map.deleBomb(xN, yN, this);
            gameEngine = null;
        }

        /// <summary>
        /// Re-registers the bomb at the cell of its current position, then snaps the transform to
        /// the cached cell (_xN and _yN times GRID_SIZE), shows the sprite and restarts bombEngine
        /// with the fuse where it paused.
        /// </summary>
        public void reAddToMap()
        {
            this.canDestroy = true;
            map.addBomb(xN, yN, this);
            this.xPos = this._xN * GameData.gameDesign.GRID_SIZE;
            this.yPos = this._yN * GameData.gameDesign.GRID_SIZE;
            this._mc.gameObject.SetActive(true);
            gameEngine = bombEngine;
        }

        /// <summary>
        /// Returns early when the adder is not a robot or when the bomb shares the robot's view
        /// cell.
        /// </summary>
        protected void changeBombDirection()	//在存在期間角色已經移動的話，設定炸彈方向，讓他不會突然轉彎
        {
            if (!(_bombAdder is AbstractRobot))
                return;

            AbstractRobot robot = _bombAdder as AbstractRobot;

            if (xN == robot.view.xN && yN == robot.view.yN)
                return;

        }

    }
}
