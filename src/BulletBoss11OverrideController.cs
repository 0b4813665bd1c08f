/*
 * Each time this bullet is enabled, it waits 1.5 s, fires its gun if still active, then returns
 * itself to UbhObjectPool 0.2 s later.
 */
using SkyGameKit;
using UnityEngine;

public class BulletBoss11OverrideController : MonoBehaviour
{
    public UbhShotCtrl gun;
    UbhBullet bullet;
    private void OnEnable()
    {
        bullet = GetComponent<UbhBullet>();
        ShootGunStep1();
    }

    public void ShootGunStep1()
    {

        this.Delay(1.5f, () =>
        {
            ShootGunStep2();
        });

    }
    public void ShootGunStep2()
    {
        if (gameObject.activeInHierarchy)
        {
            gun.StartShotRoutine();
        }
        this.Delay(.2f, () =>
        {
            UbhSingletonMonoBehavior<UbhObjectPool>.instance.ReleaseBullet(bullet, false);
        });
    }
}
