/*
 * Attaches to a GameObject without behaviour, since both Unity callbacks are empty.
 */
using UnityEngine;

using BaseGame;

namespace FishJoy{
public class FishJoyMinerObject : MonoBehaviour 
{
	void Start ()
	{
	}
	
	void Update ()
	{
	}
}
}
