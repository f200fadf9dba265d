/*
 * Groups tunable numbers for map size, bomb limits, item drop chance and speed in GameDesign.
 * SaveData holds the main player under an XML root named "Root".
 */
using UnityEngine;
using System.Xml.Serialization;

namespace BoomOnline {
    public class GameDesign {
        public int maxMap = 16;
        public int numberColoumn = 13;
        public int numberRow = 13;
        /// <summary>
        /// GamePlayGui.SetTime resets this to 1 when time runs out.
        /// </summary>
        public int bomLevel = 2;		// Nâng sức mạnh bom 
        public int bomNum = 1;			// Tăng số lượng bom

        public int maxLevelMap = 16;
        
        public int    GRID_SIZE 			= 1;
        public int    EXCURSION_X 			= 1;
        public int    EXCURSION_Y 			= 1;
        public int    MAP_WIDTH 			= 13;
        public int    MAP_HEIGHT 			= 13;
        public int    GAME_FRAMERATE 		= 40;
        public int    MAX_BOMB_ALLOW 		= 100;
        public int    MAX_BOMB_POWER 		= 100;
        public float    propProb 		= 0.28f;	 //Prop probability
        public float    robotSpeedMax = 10f;
    }

	[XmlRootAttribute("Root")]
	public class SaveData {
        [XmlAttribute("MainPlayer")]
        public AbstractPlayer mainPlayer;
	}
}
