/*
 * Deactivates this effect's GameObject when SetupWhenEnemyDie is called.
 */
using UnityEngine;

public class Enemy305NhangnangluongFX : MonoBehaviour
{
    public void SetupWhenEnemyDie()
    {
        gameObject.SetActive(false);
    }
}
