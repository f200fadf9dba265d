/*
 * Base for menu scripts that detect clicks by raycasting. On the frame the left mouse button is
 * released, CheckButtonClick casts from raycastCam through the cursor, up to 300 units, against
 * BaseGameData.guiMask. It returns the hit object's name, or an empty string.
 */
using UnityEngine;

namespace BaseGame{
public class BaseMenuInput:MonoBehaviour{
	//*properties
	public Camera raycastCam;
	
	private Ray ray;
	private RaycastHit gridHit;
	
	//*method
	//method
	protected GameObject RaycastGrid(int getMask){
		ray = raycastCam.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out gridHit,300f,getMask)){
			return gridHit.transform.gameObject;
		}
		return null;
	}
	
	protected string CheckButtonClick(){
		if(Input.GetMouseButtonUp(0)){
			GameObject tmpGameObject=RaycastGrid(BaseGameData.guiMask);
			if(tmpGameObject!=null){
				return tmpGameObject.name;
			}
			return string.Empty;
		}
		return string.Empty;
	}
}
}
