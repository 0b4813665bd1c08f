/*
 * Component that exposes only one Transform field, baseEnemyTransIns.
 */
using UnityEngine;

public class EnemyHPbar : MonoBehaviour
{
    public Transform baseEnemyTransIns;
}
