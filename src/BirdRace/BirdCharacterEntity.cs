/*
 * Holds the shared state of a race character: team, transform, rigidbody, hit points capped at
 * maxHP, attack targets and a list of statuses.
 */
namespace BirdRace
{
/*** Omni GamePlay ***/
using System.Collections.Generic;
using UnityEngine;
using BaseGame;

public class BirdCharacterEntity : MonoBehaviour
{

    [HideInInspector]
    public int teamID;

    public Transform thisTransform;

    protected Rigidbody rigidBody;
    
    protected float hp = 0;
    protected float maxHP = 100;
    
    public Transform varBarHP;

    [HideInInspector]
    public Transform targetAttackCharacter;
    
    protected Transform leadAttackCharacter;
    
    protected List<Status> listStatus = new List<Status>();
    
    /// <summary>
    /// Adds getHP, negative for damage, then clamps hp to the range 0 to maxHP; with hp 90, adding
    /// 30 gives 100 and adding -120 gives 0.
    /// </summary>
    protected void UpdateHP(float getHP)
    {
        hp += getHP;

        if(hp < 0)
        {
            hp = 0;
        }
        else if(hp > maxHP)
        {
            hp = maxHP;
        }
    }
}
}
