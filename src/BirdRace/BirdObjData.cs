/*
 * Holds the race's asset references on one scene object: prefabs, effects, audio clips, textures,
 * XML text assets, a language helper and the mission manager. Other classes read fields such as
 * objBirdPlane and missionManager through BirdGameData.objData.
 */
namespace BirdRace
{
/*** Omni GamePlay ***/
using BaseGame;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class BirdObjData : MonoBehaviour
{
	
/*** Unity3D ***/
#region "Unity3D"

    // GameObject //
    public GameObject[] objEffects;
    public GameObject objPoint;
    /// <summary>
    /// Its name is passed to PhotonNetwork.Instantiate, so it must match a prefab Photon can find
    /// by that name.
    /// </summary>
    public GameObject objBirdPlane;
    public GameObject[] objImgBirdPlanes;

    public GameObject[] objShoots;
    public GameObject[] shoots;
    public GameObject[] explosions;
    public GameObject[] items, flyingObstacles;

    public GameObject menuMessageEnding;

    // Audio //
    public AudioClip[] audios;
    public AudioClip[] audioBackgrounds;
    public AudioClip[] soundGameNumber;
    public AudioClip soundGame321Go, soundWarning;
    
    // Texture //
    public Texture2D[] imgItems;
    public Texture2D[] imgBirdPlanes, imgBirdPlaneUps, imgBirdPlaneDowns;
    public Texture2D imgBirdPlaneFlappy;
    public Sprite[] listImgShop;
    
    public GameObject shield, statusDeath, speedParticle, speedParticleBlack, smoke, reviveParticle, sonicWave;

    public TextAsset xmlEquipmentTextAsset, xmlMissionTextAsset, xmlBirdPlaneTextAsset, xmlItemTextAsset, xmlShopTextAsset, xmlSpecialTextAsset, xmlStatusTextAsset, xmlAbilityTextAsset;
    public TextAsset xmlLanguageTextAsset;

    public BirdLanguage language = new BirdLanguage();

    // MISSION //
    public BirdMissionManager missionManager;
    
    /// <summary>
    /// Keeps this object alive across scene loads, so its asset references and mission manager stay
    /// reachable.
    /// </summary>
    void Awake ()
    {
        DontDestroyOnLoad(transform.gameObject);
    }

#endregion
}
}
