/*
 * Inspector-assigned prefabs, textures and XML text assets. Other classes index them by type:
 * shoots and explosions by shot type, imgFishs by fish type, and golds by gold id.
 */
using UnityEngine;
namespace FishJoy {
public class FishJoyObjData : MonoBehaviour {

	public GameObject[] shoots;
	public GameObject[] explosions;

	public Texture2D[] imgFishs;
	public Texture2D[] imgCannons;

	public GameObject[] golds;
	
	public GameObject cannonGameObject;
	public GameObject fishGameObject;
	public GameObject bulletGameObject;
	public GameObject webGameObject;
	public GameObject coinGameObject;
	
	public TextAsset xmlFishTextAsset;
	public TextAsset xmlWaveTextAsset;
	public TextAsset xmlCannonTextAsset;
	public TextAsset xmlGoldTextAsset;
	public TextAsset xmlGoldWaveTextAsset;
	public TextAsset xmlGoldLevelTextAsset;
	public TextAsset xmlShopTextAsset;
	public TextAsset xmlSpecialTextAsset;
}
}
