/*
 * Counts the coins one plane holds. Gathering a coin adds one and, for the plane the main camera
 * follows, also tells the game-play screen. A hit removes a fixed or proportional amount, and the
 * total never goes below zero.
 */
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
        public void CoinDecrease(bool getIsHeavy)
        {
            int tmpCoinLoss = 0;
            if(getIsHeavy)
            {
                // A heavy hit costs 30% of the coins, rounded down, but at least 40. For example,
                // 200 coins lose 60, and 100 coins lose 40 rather than 30.
                tmpCoinLoss = Mathf.FloorToInt(this.coins * 0.3F);
                if(tmpCoinLoss < 40) tmpCoinLoss = 40;
            }
            else
            {
                tmpCoinLoss = 10;
            }
            this.coins = coins - tmpCoinLoss;
            if(this.coins < 0)
            {
                 this.coins = 0;
            }
        }
    }
}
