/*
 * Animation-event hook that calls Shoot on the MeteorController found on this object or a parent.
 */
using UnityEngine;

public class EnemyChangeAnimation : MonoBehaviour
{
    public void ChangeAnim_Atk_Step1()
    {
        GetComponentInParent<MeteorController>().Shoot();
    }
}
