/*
 * Plain data holders for an army on a grid: an army keeps a leader cell, its teams, character
 * records and grid cells, and each grid cell ties a character object and a cell object to integer
 * x and y coordinates.
 */
using UnityEngine;
using System.Collections.Generic;
using BaseGame;

namespace KingdomRush{
    public class FEArmy {
		public FEGrid armyLeader;
		public List<FETeam> teams = new List<FETeam>();
		public List<FECharacterData> characters = new List<FECharacterData>();
		public List<FEGrid> grids = new List<FEGrid>();
	}

	public class FETeam{
		public FEGrid teamLeader;
		public float xPosition;
		public List<FEGrid> characters = new List<FEGrid>();
	}

	/// <summary>
	/// One cell of the grid; typeCharacter records which character kind sits in it, matching the
	/// field of the same name in FECharacterData.
	/// </summary>
	public class FEGrid{
		public GameObject characterObj;
        public GameObject gridObj;
		public int y;
		public int x;
		public int typeCharacter;
	}

	public class FECharacterData{
		public int typeCharacter;
		public int hp;
	}
}
