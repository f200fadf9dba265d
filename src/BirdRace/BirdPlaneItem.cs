using System;
using BaseGame;
using UnityEngine;

namespace BirdRace
{
    [System.Serializable]
    public class BirdPlaneItem
    {
        public BirdPlane birdPlane;
        [HideInInspector]
        public int coins;

        // State variables
        public void CoinGathered()
        {
            coins++;
            if(birdPlane.isMainCamera)
            {
                BirdGameData.gamePlay.CoinGathered();
            }
        }
        /// <summary>
        /// A heavy hit takes 30% of coins, but at least 40. A light hit takes 10. Coins never go
        /// below zero. Example: 200 coins lose 60 on a heavy hit.
        /// </summary>
        public void CoinDecrease(bool getIsHeavy)
        {
            int hehe = 0;
            if(getIsHeavy)
            {
                hehe = Mathf.FloorToInt(this.coins * 0.3F);
                if(hehe < 40) hehe = 40;
            }
            else
            {
                hehe = 10;
            }
            this.coins = coins - hehe;
            if(this.coins < 0)
            {
                 this.coins = 0;
            }
        }
    }
}
