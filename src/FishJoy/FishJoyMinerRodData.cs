/*
 * Holds the claw's upgrade flags and bomb count, of which FishJoyMinerRod reads power, rod and
 * bomb.
 */
using UnityEngine;

namespace FishJoy{
public class FishJoyMinerRodData {

	public bool power = false;
	public bool rod = false;
	public bool oil = false;
	public bool mineral = false;
	public bool clover = false;
	public bool clock= false;
	public int bomb = 0;
}
}
