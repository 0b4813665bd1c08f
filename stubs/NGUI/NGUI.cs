// Stand-in for NGUI: labels, sprites and the scroll view, drawn by nothing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
    public string spriteName = string.Empty;
}

public class UI2DSprite : MonoBehaviour
{
    public Sprite sprite2D;
}

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition()
    {
        transform.localPosition = Vector3.zero;
    }
}
