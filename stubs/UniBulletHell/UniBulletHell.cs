// Stand-in for Uni Bullet Hell: a gun that fires pooled bullets which fly straight down over engine frames.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The gun takes a bullet from the pool singleton, which reuses an inactive copy of the same prefab
/// or makes one; the bullet then moves down by its velocity each frame.
/// </summary>
public class UbhSingletonMonoBehavior<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T instance
    {
        get
        {
            T found = FindObjectOfType<T>();
            return found != null ? found : new GameObject(typeof(T).Name).AddComponent<T>();
        }
    }
}

public class UbhObjectPool : UbhSingletonMonoBehavior<UbhObjectPool>
{
    private readonly List<KeyValuePair<GameObject, UbhBullet>> bullets = new List<KeyValuePair<GameObject, UbhBullet>>();

    public UbhBullet GetBullet(GameObject prefab, Vector3 position)
    {
        UbhBullet bullet = bullets.Find(b => ReferenceEquals(b.Key, prefab) && b.Value != null && !b.Value.gameObject.activeSelf).Value;
        if (bullet == null)
        {
            GameObject copy = Instantiate(prefab, position, Quaternion.identity);
            copy.transform.parent = transform;
            bullet = copy.GetComponent<UbhBullet>() ?? copy.AddComponent<UbhBullet>();
            bullets.Add(new KeyValuePair<GameObject, UbhBullet>(prefab, bullet));
        }
        bullet.transform.position = position;
        bullet.gameObject.SetActive(true);
        return bullet;
    }

    public void ReleaseBullet(UbhBullet bullet, bool destroy)
    {
        if (destroy)
        {
            bullets.RemoveAll(b => ReferenceEquals(b.Value, bullet));
            Destroy(bullet.gameObject);
        }
        else
        {
            bullet.gameObject.SetActive(false);
        }
    }
}

public class UbhShotCtrl : MonoBehaviour
{
    public GameObject bulletPrefab;
    public float bulletSpeed = 5;

    public void StartShotRoutine()
    {
        UbhBullet bullet = UbhSingletonMonoBehavior<UbhObjectPool>.instance.GetBullet(bulletPrefab, transform.position);
        bullet.velocity = new Vector3(0, -bulletSpeed, 0);
    }
}

public class UbhBullet : MonoBehaviour
{
    internal Vector3 velocity;

    private void Update()
    {
        transform.position = transform.position + velocity * Time.deltaTime;
    }
}
