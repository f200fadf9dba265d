/*
 * Carries per-gun upgrade levels: FishJoyMenuShop fills slots 1–7 and FishJoyPlayer.calDamage
 * reads them.
 */
using UnityEngine;

namespace FishJoy{
public class FishJoyPlayerData  {
	public int[] levelGuns;
}
}
