using UnityEngine;

namespace SkyGameKit
{
    public class SgkSingleton<T> : Singleton<T> where T : MonoBehaviour
    {
    }
}
