/*
 * Holds a player's stats and item counts, read and written with XmlSerializer under a root element
 * named Root. Fields marked XmlAttribute become attributes, and other public fields, including the
 * Vector3 ones, become child elements. A robot is tied to its player through addRobot, and
 * ResetItem refills the tank stock.
 */
using UnityEngine;
using System.Xml.Serialization;
using BaseGame;

namespace BattleTank
{
	[XmlRoot("Root")]
	public class AbstractPlayer
	{
		[XmlAttribute("EnablePushTurret")]
		public bool enablePushTurret;
		
		[XmlAttribute("AdventureSpecialNum")]
		public int adventureSpecialNum = 2;
		
		[XmlAttribute("AdventureTurretNum")]
		public int adventureTurretNum = 2;
		
		public int teamID;
		
		
		public int life;
		public int numberTankPlayer = 3;
		
		public float hp = 1f;
		public float maxHP = 4f;
		public int _levelPoint;
		public Vector3 _robotPos;
		public int _clothId;
		
		public bool isAIPlayer;
		
		public string typeRideableTank = string.Empty;
		
		[XmlAttribute("MaxTank")]
		public int maxTankPlayer = 3;
		
		[XmlAttribute("TypeShoot")]
		
		public string typeShoot = "normal";
		
		[XmlAttribute("TypeSpecial")]
		
		public string typeSpecial = "trace";
		
		[XmlAttribute("TypeTurret")]
		
		public string typeTurret = "shoot";
		
		[XmlAttribute("NumTurret")]
		
		public int numTurret = 1;
		
		[XmlAttribute("Level")]
		
		public int level = 1;
		
		[XmlAttribute("Damage")]
		
		public int damage = 1;
		
		[XmlAttribute("Armor")]
		
		public int armor = 1;
		
		[XmlAttribute("Speed")]
		
		public int speed = 1;
			
		public Vector3 spawnPoint;
		
		public AbstractPlayer ()
		{
			
		}
		
		/// <summary>
		/// Links the robot back to this player and copies the robot's AI flag and team, so the
		/// player takes on whatever side the robot was built with.
		/// </summary>
		public void addRobot (AbstractRobot getRobot)
		{
			getRobot.player = this;
			isAIPlayer = getRobot.isAIRobot;
			teamID = getRobot.teamID;
		}
		
		private void addAIController ()
		{
			
		}
		
		/// <summary>
		/// Refills the tank stock to the design maximum: a maxNumTank of 5 sets both maxTankPlayer
		/// and numberTankPlayer to 5.
		/// </summary>
		public void ResetItem ()
		{
			maxTankPlayer = GameData.gameDesign.maxNumTank;
			numberTankPlayer = maxTankPlayer;
		}
	}
}
