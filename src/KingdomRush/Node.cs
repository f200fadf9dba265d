/*
 * Holds one grid cell: its index pair, coordinates, ID, walkable flag, a parent link to another
 * Node, and F, G and H values that start at zero.
 */
using UnityEngine;

namespace KingdomRush {
public class Node {
	
	public int x;
	public int y;
	
	public float yCoord;
	public float xCoord;
	public float zCoord;
	
	public int ID;
	
	public Node parent = null;
	
	public int F;
	public int H;
	public int G;
	
	public bool walkable = true;
	
	public int sortedIndex = -1;
	
	public Node(int indexX, int indexY, float height, int idValue, float xcoord, float zcoord, bool w, Node p = null) {
		x = indexX;
		y = indexY;
		// The height argument goes to yCoord; y holds the second grid index, not a height.
		yCoord = height;
		ID = idValue;
		xCoord = xcoord;
		zCoord = zcoord;
		walkable = w;
		parent = p;
		F = 0;
		G = 0;
		H = 0;
	}
}
}
