/*
 * Builds a list of button clones from a template and sizes a scroll content rect for them.
 * StartGame first sets the content height, then grows or shrinks listButtons to the requested
 * count, reusing clones already made.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BaseGame{
public class UIDataGrid : MonoBehaviour
{
	//*properties
	public enum Arrangement{Horizontal, Vertical}
	
	private bool isStartedGame = false;
	
	public Transform thisTransform;
	public RectTransform contentGrid;
	public GameObject button;
	
	public float depth = -1f;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public float cellDrag = 200f;
	
	public Arrangement arrangement;
	public int maxPerLine = 0;
	
	[HideInInspector] public List<GameObject> listButtons= new List<GameObject>();
	
	//*method
	public void StartGame(int getNumberItem,int getDirectionX,int getDirectionY){
		DynamicGrid(getNumberItem);
		CreateButton(getNumberItem);
	}
	public void StartGame(int getNumberItem){
		DynamicGrid(getNumberItem);
		CreateButton(getNumberItem);
	}
	
	
	//private
	
	
	private void CreateButton(int getNumberItem){
		if(getNumberItem>=0){
			button.SetActive(true);
			button.transform.parent=null;
			// New clones are named by their index and parented under thisTransform with unit scale
			// and zero local position. Extra clones are destroyed from the end of the list. A
			// negative count changes nothing.
			if(getNumberItem>listButtons.Count){
				for(int i=listButtons.Count;i<getNumberItem;i++){
					GameObject newItem=Instantiate(button,new Vector3(0f,0f,0f),Quaternion.identity) as GameObject;
					listButtons.Add(newItem);
					newItem.name=string.Empty+i;
					newItem.transform.parent=thisTransform;
					newItem.transform.localScale=new Vector3(1.0f,1.0f,1.0f);
					newItem.transform.localPosition=new Vector3(0.0f,0.0f,0.0f);
				}
			}
			else if(getNumberItem<listButtons.Count){
				while(listButtons.Count>getNumberItem){
					GameObject tmpButton=listButtons[listButtons.Count-1];
					listButtons.RemoveAt(listButtons.Count-1);
					Destroy(tmpButton);
				}
			}
		}
		// The template was activated above so clones start active, and it is hidden again here so
		// only clones show.
		button.SetActive(false);
	}
	
	private void DynamicGrid(int getItem){
		// A zero maxPerLine is replaced by 1 and stays that way. Height uses plain division: 10
		// items with maxPerLine 3 and cellDrag 200 give about 666.7.
		if(maxPerLine==0){
			maxPerLine=1;
		}
		float tmpY=(getItem*1.0f)/(maxPerLine*1.0f)*cellDrag;
		
		contentGrid.sizeDelta=new Vector2(0f,tmpY);
	}
}
}
