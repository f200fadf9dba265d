/*
 * Activates a level object and gives a MovePlatform entity to each listOrgan element whose
 * typeEntity is "MovePlatform"; other elements keep their entity. DestroyLevel destroys the level
 * object.
 */
using UnityEngine;
using System;

namespace SpinTank
{
    [System.Serializable]
    public class GamePlayLevel
    {
        public GameObject level;
        public UnityEntity[] listOrgan;

        public GamePlayLevel()
        { 
         
        }

        public void CreateLevel()
        {            
            Debug.Log("CREATE GAME : ");
            
            level.SetActive(true);
        
            InitOrgan();
        }

        public void DestroyLevel()
        {
            UnityEngine.Object.Destroy(level);
        }

        public void InitOrgan()
        {
            for (int i = 0; i < listOrgan.Length; i++)
            {
                if (listOrgan[i].typeEntity == "MovePlatform")
                {
                    listOrgan[i].entity = new MovePlatform(listOrgan[i]);
                }
            }    
        }
    
    }
}
