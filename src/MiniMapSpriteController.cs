using UnityEngine;

/// <summary>
/// Миникарта: метки создаются под ней
/// </summary>
public class MiniMapSpriteController : MonoBehaviour
{
    public static MiniMapSpriteController inst;
    public RectTransform ImageRect; // Картинка карты, её масштаб - масштаб карты

    void Awake()
    {
        inst = this;
    }
}
