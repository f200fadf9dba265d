/*
 * A floating text that moves by speed per second while isMove is set, and destroys itself
 * limitTime seconds after Awake. setTypePoint colours the number by jewel type.
 */
using UnityEngine;

namespace BaseGame{
public class BasePoint:MonoBehaviour{
	//*properties
	public TextMesh textPoint;
	public Vector3 orginPosition;
	public Vector3 speed;
	
	public float limitTime=0.5f;
	private int typePoint;
	
	private Transform thisTransform;
	
	private float startTime;
	
	public bool isMove=true;
	
	
	//*method
	void Awake(){
		thisTransform=transform;
		startTime=Time.time;
	}
	private void Update(){
		if(isMove){
			thisTransform.position+=speed*Time.deltaTime;
		}
		
		if((Time.time-startTime)>limitTime){
			Destroy(this.gameObject);	
		}
	}
	
	public void setText(string getString){
		textPoint.color=Color.yellow;
		textPoint.text=string.Empty+getString;
	}
	
	/// <summary>
	/// Types 1 to 7 pick a colour, with 4 and 6 both red; any other type leaves the current colour.
	/// </summary>
	public void setTypePoint(int getPoint,int getTypeJewel){
		textPoint.text=string.Empty+getPoint;
		if(getTypeJewel==1){
			textPoint.color=Color.yellow;	
		}
		else if(getTypeJewel==2){
			textPoint.color=Color.cyan;	
		}
		else if(getTypeJewel==3){
			textPoint.color=Color.green;	
		}
		else if(getTypeJewel==4){
			textPoint.color=Color.red;	
		}
		else if(getTypeJewel==5){
			textPoint.color=Color.magenta;	
		}
		else if(getTypeJewel==6){
			textPoint.color=Color.red;	
		}
		else if(getTypeJewel==7){
			textPoint.color=Color.white;	
		}
	}
	
	
	/// <summary>
	/// Positions use 40 units per world unit, offset from orginPosition, with y growing downward:
	/// setX(80) puts x at orginPosition.x + 2, and getX then returns 80. These methods rely on
	/// thisTransform, which is cached in Awake.
	/// </summary>
	public void setX(float getX){
		thisTransform.position=new Vector3(orginPosition.x+getX/40f,thisTransform.position.y,thisTransform.position.z);
	}
	public void setY(float getY){
		thisTransform.position=new Vector3(thisTransform.position.x,orginPosition.y-getY/40f,thisTransform.position.z);
	}
	
	/// <summary>
	/// Scale values are percentages: setScaleX(150) gives a local x scale of 1.5.
	/// </summary>
	public void setScaleX(float getScaleX){
		thisTransform.localScale=new Vector3(getScaleX/100f,thisTransform.localScale.y,thisTransform.localScale.z);
	}
	public void setScaleY(float getScaleY){
		thisTransform.localScale=new Vector3(thisTransform.localScale.x,getScaleY/100f,thisTransform.localScale.z);
	}
	
	public float getX(){
		return thisTransform.position.x*40-orginPosition.x*40;
	}
	public float getY(){
		return -thisTransform.position.y*40+orginPosition.y*40;
	}
}
}
