/*
 * Grid piece holding row, column and special-kind fields. setSpecialJewel records the kind and
 * shows the matching material through imgTextureSpecial. Awake resets the kind to 0, so
 * imgTextureSpecial must be assigned and have at least one material. The position and scale
 * helpers use the same 40-to-1 mapping as JewPoint, and getPosition returns the current world
 * position.
 */
using UnityEngine;

namespace Jewel
{
    // Rock, Jewel
    public class JewRock : MonoBehaviour 
    {
        public Transform thisTransform;
        public Vector3 orginPosition;
        public int pRow;
        public int pCol;
        public int pID;
        public JewUVCard imgTextureSpecial;
        public int specialJewel = 0;
        public int specialJewelWall = 0;
        public float pFrameTimer = -1f; 
        
        // Use this for initialization
        void Awake()
        {
            thisTransform = transform;
            setSpecialJewel(0);
        }
        
        public void setSpecialJewel(int getSpecial)
        {
            specialJewel = getSpecial;
            imgTextureSpecial.SetImage(getSpecial);
        }
        
        public void setX(float getX)
        {
            thisTransform.position = new Vector3(orginPosition.x + getX / 40.0f,thisTransform.position.y, thisTransform.position.z) ;
        }
        
        public void setY(float getY)
        {
            // y is inverted: a larger getY moves the object down from orginPosition.y.
            thisTransform.position = new Vector3(thisTransform.position.x, orginPosition.y - getY / 40.0f, thisTransform.position.z) ;
        }
        
        public void setScaleX(float getScaleX)
        {
            thisTransform.localScale = new Vector3(getScaleX / 100.0f, thisTransform.localScale.y, thisTransform.localScale.z) ;
        }
        
        public void setScaleY(float getScaleY)
        {
            thisTransform.localScale = new Vector3(thisTransform.localScale.x, getScaleY / 100.0f, thisTransform.localScale.z) ;
        }
        
        public float getX()
        {
            return thisTransform.position.x * 40 - orginPosition.x * 40;
        }
        
        public float getY()
        {
            return - thisTransform.position.y * 40 + orginPosition.y * 40;
        }
        
        public Vector3 getPosition()
        {
            return thisTransform.position;
        }
        
        /// <summary>
        /// Only forwards to setSpecialJewel.
        /// </summary>
        public void setMoveRock(int getSpecial)
        {
            setSpecialJewel(getSpecial);
        }
    }
}
