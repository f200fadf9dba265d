/*
 * Keeps a moving obstacle marked on Pathfinder2D's map. While SetTimer is false, a change of
 * position or rotation makes Update undo the previous edit with the stored IDs and submit sample
 * points covering the collider's bounds. The pathfinder returns the affected IDs through the
 * UpdateList callback, and RemoveFromMap uses them on the next change. Setting SetTimer to true
 * keeps the current footprint until it is cleared.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BaseGame
{
    public class DynamicTDGridObject : MonoBehaviour
    {
        private List<Vector2> IDs = new List<Vector2>();
        private Vector3 lastPos = Vector3.zero;
        private Quaternion lastRot = Quaternion.identity;

        public bool SetTimer = false;
        public BoxCollider thisBoxCollider;

        void Update()
        {
            if (!this.SetTimer)
            {
                // lastPos starts at zero, so an object resting at the origin with identity
                // rotation is not registered until it moves.
                if (this.transform.position != this.lastPos || this.transform.rotation != this.lastRot)
                {
                    this.lastPos = this.transform.position;
                    this.lastRot = this.transform.rotation;
                    this.RemoveFromMap();
                    this.UpdateMap();
                }
            }
        }

        public void UpdateMap()
        {
            List<Vector3> locs = new List<Vector3>();
            var bounds = this.thisBoxCollider.bounds;
            // The bounds' x and y form the map plane; DynamicSetupList calls the second pair Z but
            // builds points (x, y, 0).
            locs = this.DynamicSetupList(bounds.min.x, bounds.max.x, bounds.min.y, bounds.max.y);
            Pathfinder2D.Instance.DynamicMapEdit(locs, new Action<List<Vector2>>(this.UpdateList));
        }

        public void RemoveFromMap()
        {
            if (this.IDs != null)
            {
                Pathfinder2D.Instance.DynamicRedoMapEdit(this.IDs);
            }
        }

        private void UpdateList(List<Vector2> ids)
        {
            this.IDs = ids;
        }

        private List<Vector3> DynamicSetupList(float minX, float maxX, float minZ, float maxZ)
        {
            List<Vector3> returnList = new List<Vector3>();
            var intervals = Pathfinder2D.Instance.Tilesize;
            // Samples every half tile, excluding the maxima: with x from 0 to 2 and Tilesize 1 it
            // gives x = 0, 0.5, 1 and 1.5. Tilesize must be positive, or the loops never end.
            for (var i = minZ; i < maxZ; i += intervals / 2)
            {
                for (var j = minX; j < maxX; j += intervals / 2)
                {
                    returnList.Add(new Vector3(j, i, 0));
                }
            }
            return returnList;
        }
    }
}
