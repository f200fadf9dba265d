/*
 * Keeps a boolean State that starts from startingState in Start and flips on each OnClick.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BaseGame{
public class UIToggleImage:MonoBehaviour{
	public string trueSpriteName;
	public string falseSpriteName;

	public Image sprite;
	
	public bool State { get; private set; }
	
	public bool startingState = true;
	
	void Start () {
		State = startingState;
	}

	public void OnClick () {
		State = !State;
	}

	
}
}
