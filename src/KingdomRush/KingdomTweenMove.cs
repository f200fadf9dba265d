/*
 * Moves a unit in one of two ways: along a waypoint path tweened with HOTween (type 1), or at a
 * constant velocity along negative x through its rigidbody (type 2). `SetupMove` picks the mode
 * and speed, and `OnSpawnMove` then starts the type 1 path on the parent warrior. That path starts
 * with a coroutine which, after the frame ends, picks forward or reversed waypoints, lifts them by
 * `sizeToAdd`, snaps the unit to the first one and builds the tween. `maxSpeed` holds the base
 * value given to the tween, and `Slow` scales the tween's timeScale against it for a while. When
 * the tween finishes, a PathEnd message is sent; the optional progress map is fed by polling the
 * tween's elapsed fraction.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

namespace KingdomRush
{
    [System.Serializable]
    public class KingdomTweenMove
    {
        public KingdomProperties parentWarrior;

        public Rigidbody rigidBody;

        /// <summary>
        /// 1 selects the path tween and 2 the rigidbody velocity; other values set up no motion
        /// here.
        /// </summary>
        private int typeMove = 1;

        public ProgMapProps pMapProperties = new ProgMapProps();

        public float speed = 5;

        public PathType pathtype = PathType.Linear;

        public TimeValue timeValue = TimeValue.speed;

        public struct MoveLinear {
            public Vector3 velocity;
        }

        private MoveLinear moveLinear;

        public bool isRevertPath;

        [HideInInspector]
        public float maxSpeed;

        [HideInInspector]
        public PathManager pathContainer;
        public bool orientToPath = false;
        /// <summary>
        /// Height added to every waypoint's y in `InitWaypoints`.
        /// </summary>
        public float sizeToAdd;
        private Transform[] waypoints;                //put waypoints to follow!
        public Tweener tween = null;
        Vector3[] wpPos;

        TweenParms tParms = null;
        PlugVector3Path plugPath = null;

        [System.Serializable]
        public class ProgMapProps
        {
            public bool enabled = false;
            public GameObject prefab;
            [HideInInspector]
            public int myID;
            /// <summary>
            /// Seconds between progress updates; the first update comes after 0.5 s.
            /// </summary>
            public float updateInterval = 0.25f;
        }

        public void SetupMove(int getTypeMove, float getSpeed)
        {
            typeMove = getTypeMove;
            if (typeMove == 1)
            {
                speed = getSpeed;
                maxSpeed = speed;
            }
            else if (typeMove == 2)
            {
                // Type 2 ignores the speed field; getSpeed 3 gives a velocity of (-3, 0, 0) units
                // per second.
                moveLinear.velocity = -getSpeed * Vector3.right;
            }
        }


        public void OnSpawnMove()
        {
            maxSpeed = speed;
            // Key under which this unit is added to, and later updated in, the progress map.
            pMapProperties.myID = parentWarrior.thisGameObject.GetInstanceID();  //used to track my object in KingdomProgressMap List!
            if (typeMove == 1)
            {
                parentWarrior.StartCoroutine(SpawnTweenMove());
            }

        }

        void OnDespawn()
        {
            Debug.Log("pha huy");
            speed = maxSpeed;
        }

        public void StopMove()
        {
            // A timeScale of 0 freezes the tween without killing it, and `ContinueMove` sets it
            // back to 1.
            tween.timeScale = 0;
        }

        public void ContinueMove()
        {
            if (tween != null)
            {
                Debug.Log("alo" + parentWarrior.thisTransform.position.x);
                tween.timeScale = 1;
            }
            
        }

        void Update()
        {
            if (typeMove == 2)
                UpdateMovement();
        }

        void UpdateMovement()
        {
            rigidBody.MovePosition(rigidBody.position + moveLinear.velocity * Time.deltaTime);
        }

        IEnumerator SpawnTweenMove()
        {
            // Path lookup and tween creation wait until the end of the spawn frame.
            yield return new WaitForEndOfFrame();
            if (isRevertPath == true)
            {
                waypoints = pathContainer.revertWayPoints;
            }
            else
            {
                waypoints = pathContainer.waypoints;
            }
			InitWaypoints ();
            StartMove();

            if (pMapProperties.enabled == true)
            {
                KingdomProgressMap.AddToMap(pMapProperties.prefab, pMapProperties.myID);
                // `InvokeRepeating` resolves "ProgressCalc" by name on `parentWarrior`.
                parentWarrior.InvokeRepeating("ProgressCalc", 0.5f, pMapProperties.updateInterval);
            }
        }

		internal void InitWaypoints () {             //just converts transform waypoints to vector waypoints
			wpPos = new Vector3[waypoints.Length];
			for (int i = 0; i < wpPos.Length; i++) {
                // Example: a waypoint at (2, 0, 5) with `sizeToAdd` 1 becomes (2, 1, 5).
                wpPos[i] = (waypoints[i].position + new Vector3(0, sizeToAdd, 0));
			}
		}

        public void StartMove()
        {
            // Needs `wpPos` to be filled by `InitWaypoints` first; the unit starts exactly at the
            // path's first point.
            parentWarrior.thisTransform.position = wpPos[0];
            CreateTween();
        }

        internal void CreateTween()
        {
            plugPath = new PlugVector3Path(wpPos, true, pathtype);
            if (orientToPath == true)
                plugPath.OrientToPath();  //resulting tween will be pitch and aligned to object movement direction
            tParms = new TweenParms()
               .Prop("position", plugPath)
               .AutoKill(true);
            // With `SpeedBased`, `maxSpeed` is units per second, so speed 5 on a 20-unit path
            // takes 4 s; otherwise `maxSpeed` is the whole path's duration in seconds.
            if (timeValue == TimeValue.speed)
                tParms.SpeedBased();
            tParms.Ease(EaseType.Linear)
                .OnComplete(OnPathComplete);
            tween = HOTween.To(parentWarrior.thisTransform, maxSpeed, tParms);
        }

        public IEnumerator Slow(float time)
        {
            float newValue;
            // The caller lowers `speed` before running this. In speed mode, `speed` 2.5 against
            // `maxSpeed` 5 gives timeScale 0.5. In time mode `speed` acts as a duration, so
            // `speed` 10 against `maxSpeed` 5 also gives 0.5.
            if (timeValue == TimeValue.speed)
                newValue = speed / maxSpeed;
            else
                newValue = maxSpeed / speed;

            tween.timeScale = newValue;
            yield return new WaitForSeconds(time);
            // After the wait, both `speed` and timeScale go back to normal.
            speed = maxSpeed;
            tween.timeScale = 1f;
        }

        internal void OnPathComplete()
        {
            // With `DontRequireReceiver`, the message raises no error when nothing handles
            // PathEnd.
            parentWarrior.thisTransform.gameObject.SendMessage("PathEnd", SendMessageOptions.DontRequireReceiver);  //we send a message and let the receiver deals with it
        }

        public void ProgressCalc()
        {
            // The fraction of the path covered, from 0 to 1; for example, 3 s elapsed of 12 s
            // gives 0.25.
            float ratio = tween.fullElapsed / tween.fullDuration;
            KingdomProgressMap.CalcInMap(pMapProperties.myID, ratio);
        }

        /// <summary>
        /// Chooses whether `maxSpeed` is read as a speed or as a duration.
        /// </summary>
        public enum TimeValue { time, speed }
    }
}
