/*
 * Controls a bomb placed on the grid. StartGame registers the bomb with the Map at its cell index,
 * remembers the grid it sits on and schedules Explosive for four seconds later. Explosive spawns
 * the centre effect, looks up the four neighbouring grids and destroys the bomb object.
 * HorizontalPos and VerticalPos spawn an arm segment and move the matching left, right, up or down
 * field one cell further out. OnTriggerExit2D makes the collider solid once a player walks off.
 */
using UnityEngine;

namespace BoomOnline{
public class Boom : MonoBehaviour {
	public SpriteRenderer imgObj;
	private Grid[,] grids;
	private int indexX, indexY;

	private int numberOfColumn, numberOfRow;

	private Grid item;
	private Grid left;
	private Grid right;
	private Grid up;
	private Grid down;
	public GameObject brick;

	/// <summary>
	/// FindBoomIndex must set indexX and indexY before AddGrid uses them. item is set now, before
	/// the delayed Explosive reads it.
	/// </summary>
	public void StartGame()
	{
		FindBoomIndex();
		Map.instance.AddGrid (indexX, indexY, gameObject);	
		// Invoke finds the method by its name string, so renaming Explosive silently breaks the
		// timer.
		Invoke( "Explosive", 4f);
		item = Map.instance.OnGrid (this.transform.position);
	}
	/// <summary>
	/// Scans rows, then columns, for the first grid whose position equals the bomb's exactly
	/// (distance zero). If no grid matches, the indices keep their earlier values, which start at
	/// zero.
	/// </summary>
	private void FindBoomIndex()
	{
		for (int i = 0; i< numberOfRow; i++) {
			for (int j = 0; j< numberOfColumn; j++) {
				if (Vector2.Distance(grids [i, j].pos, transform.position) == 0) {
					indexX = i;
					indexY = j;
					return;
				}
			}
		}
	}
	public void Explosive(){
		GameObject boomItem = Instantiate(GameData.objData.explosive, transform.position, Quaternion.identity) as GameObject;
		boomItem.GetComponent<Explosion>().StartGame(Explosion.ExplosionType.Center);

		// The bomb cell's neighbours are where each explosion arm begins.
		left = Map.instance.GetGridLeft (item);
		right = Map.instance.GetGridRight (item);
		up = Map.instance.GetGridUp (item);
		down = Map.instance.GetGridDown (item);
		for (int i = 1; i <= GameData.gameDesign.bomLevel; i++) {
		}
		Object.Destroy(gameObject);
	}

	private void LeftPos(Vector2 leftPos)
	{
		GameObject boomItem = Instantiate(GameData.objData.horizontalExplosive, leftPos, Quaternion.identity) as GameObject;
		Grid leftItem = Map.instance.OnGrid (leftPos);
		boomItem.GetComponent<Explosion>().StartGame(Explosion.ExplosionType.Left);
	}
	private void RightPos(Vector2 rightPos)
	{
		GameObject boomItem = Instantiate(GameData.objData.horizontalExplosive, rightPos, Quaternion.identity) as GameObject;
		Grid rightItem = Map.instance.OnGrid (rightPos);
		boomItem.GetComponent<Explosion>().StartGame(Explosion.ExplosionType.Right);
	}
	private void UpPos(Vector2 upPos)
	{
		GameObject boomItem = Instantiate(GameData.objData.verticalExplosive, upPos, Quaternion.identity) as GameObject;
		Grid upItem = Map.instance.OnGrid (upPos);
		boomItem.GetComponent<Explosion>().StartGame(Explosion.ExplosionType.Up);
	}
	private void DownPos(Vector2 downPos)
	{
		GameObject boomItem = Instantiate(GameData.objData.verticalExplosive, downPos, Quaternion.identity) as GameObject;
		Grid downItem = Map.instance.OnGrid (downPos);
		boomItem.GetComponent<Explosion>().StartGame(Explosion.ExplosionType.Down);
	}
	/// <summary>
	/// Each call moves left or right to the grid beyond the cell under pos, so repeated calls walk
	/// the arm outward.
	/// </summary>
	private void HorizontalPos(Vector2 pos, bool isLeft)
	{
		GameObject boomItem = Instantiate(GameData.objData.horizontalExplosive, pos, Quaternion.identity) as GameObject;
		Grid horizontalItem = Map.instance.OnGrid (pos);
		if (isLeft)
		{
			boomItem.GetComponent<Explosion>().StartGame(Explosion.ExplosionType.Left);
			left = Map.instance.GetGridLeft (horizontalItem);
		}
		else
		{
			boomItem.GetComponent<Explosion>().StartGame(Explosion.ExplosionType.Right);
			right = Map.instance.GetGridRight (horizontalItem);
		}
	}
	/// <summary>
	/// Does the same for up and down. The local is named horizontalItem, but it holds the vertical
	/// cell.
	/// </summary>
	private void VerticalPos(Vector2 pos, bool isUp)
	{
		GameObject boomItem = Instantiate(GameData.objData.verticalExplosive, pos, Quaternion.identity) as GameObject;
		Grid horizontalItem = Map.instance.OnGrid (pos);
		if (isUp)
		{
			boomItem.GetComponent<Explosion>().StartGame(Explosion.ExplosionType.Up);
			up = Map.instance.GetGridUp (horizontalItem);
		}
		else
		{
			boomItem.GetComponent<Explosion>().StartGame(Explosion.ExplosionType.Down);
			down = Map.instance.GetGridDown (horizontalItem);
		}
	}

	/// <summary>
	/// The bomb starts as a trigger, so a player standing on it is not blocked. Once a
	/// Player-tagged collider leaves, it becomes solid.
	/// </summary>
	void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag == "Player")
		{
			GetComponent<BoxCollider2D>().isTrigger = false;
		}
	}
}
}
