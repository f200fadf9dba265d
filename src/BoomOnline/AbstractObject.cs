/*
 * Base for grid-based game objects: it stores the game play, the map and the grid cell size, and
 * maps world position to grid cells through the Transform a subclass assigns to thisTransform. xN
 * and yN are recomputed from the current position on every read. xGrid and yGrid return the cached
 * _xN and _yN, which change only when a subclass copies values into them. _prevXGrid and
 * _prevYGrid hold the last cell a subclass recorded.
 */
using static BaseGame.BaseUnity3D;
using UnityEngine;

namespace BoomOnline
{
    public class AbstractObject : Entity
    {
        public GamePlay gamePlay;
        public Map map;

        public bool canDestroy = false;    //是否可被销毁
        /// <summary>
        /// Last grid cell recorded by a subclass; AbstractBomb.hitItem measures directions from it
        /// and skips this cell.
        /// </summary>
        protected int _prevXGrid = 0;
        protected int _prevYGrid = 0;
        public int itemW;
        public int itemH;
        /// <summary>
        /// Cached grid cell returned by xGrid and yGrid; it stays at its stored value until a
        /// subclass copies xN and yN into it.
        /// </summary>
        protected int _xN = 0;
        protected int _yN = 0;
        protected float _xPos = 0;
        protected float _yPos = 0;
        protected Transform thisTransform;
        protected Transform _dis;
        protected Vector2 _aspect;
        protected Vector2 _mainContainer;
        protected Vector2 _container;
        protected Vector2 _transSpeed;

        /// <summary>
        /// gamePlay and map are read from GameData.gamePlay, and both item sizes start at
        /// GameData.gameDesign.GRID_SIZE; subclasses may overwrite any of them.
        /// </summary>
        public AbstractObject(GamePlay getGamePlay)
        {
            gamePlay = GameData.gamePlay;
            map = gamePlay.map;
            itemW = GameData.gameDesign.GRID_SIZE;
            itemH = GameData.gameDesign.GRID_SIZE;
            _aspect = new Vector2();
            _transSpeed = new Vector2();
            _container = new Vector2();
        }

        public virtual void dispose()
        {

        }

        public virtual int xGrid { get { return _xN; } }
        public virtual int yGrid { get { return _yN; } }

        /// <summary>
        /// Divides world X by the cell size and rounds with Mathf.RoundToInt, which sends halves to
        /// the even integer: with GRID_SIZE 40, x 95 gives 2, x 60 gives 2, and x 100 also gives 2.
        /// </summary>
        public virtual int xN
        {
            get { return Mathf.RoundToInt(xPos / GameData.gameDesign.GRID_SIZE); }
        }

        public virtual int yN
        {
            get { return Mathf.RoundToInt(yPos / GameData.gameDesign.GRID_SIZE); }
        }

        /// <summary>
        /// Requires thisTransform to be set by the subclass first; the setter rebuilds the position
        /// vector so that only X changes.
        /// </summary>
        public virtual float xPos
        {
            get { return this.thisTransform.position.x; }
            set { this.thisTransform.position = new Vector3(value, this.thisTransform.position.y, this.thisTransform.position.z); }
        }

        public virtual float yPos
        {
            get { return this.thisTransform.position.y; }
            set { this.thisTransform.position = new Vector3(this.thisTransform.position.x, value, this.thisTransform.position.z); }
        }

        public virtual Transform display
        {
            get { return _dis; }
            set
            {
                _dis = value;
            }
        }

        public Vector2 aspect
        {
            get { return _aspect; }
        }

        public Vector2 mainContainer
        {
            set { _mainContainer = value; }
            get { return _mainContainer; }
        }

        public Vector2 container
        {
            get { return _container; }
        }

        public Vector2 transSpeed
        {
            set { _transSpeed = value; }
            get { return _transSpeed; }
        }
    }

}
