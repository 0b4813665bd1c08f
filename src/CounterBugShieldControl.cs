/*
 * Starts the shot routine on every assigned gun in one call, in array order.
 */
using UnityEngine;

public class CounterBugShieldControl : MonoBehaviour
{
    public UbhShotCtrl[] guns;

    public void Shoot()
    {
        foreach (UbhShotCtrl gun in guns)
        {
            gun.StartShotRoutine();
        }
    }
}
