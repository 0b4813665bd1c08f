/*
 * Clones the item at this position and activates the copy, even when the template is inactive.
 */
using UnityEngine;

public class EnemyDropItem : MonoBehaviour
{
    public GameObject item;

    public void Drop()
    {
        Instantiate(item, transform.position, Quaternion.identity).SetActive(true);
    }
}
