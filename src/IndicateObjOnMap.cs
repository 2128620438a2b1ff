/*
 * Creates its mark on the first enable, under MiniMapSpriteController.inst, and reuses it
 * afterwards; disabling only clears the mark's target, and destroying this component destroys the
 * mark. The minimap controller must have awoken first.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While enabled, its object has a mark on the minimap.
/// </summary>
public class IndicateObjOnMap : MonoBehaviour
{
    private MiniMapMark mark;

    void OnEnable()
    {
        if (!mark)
        {
            var markGo = new GameObject(name + " mark", typeof(RectTransform), typeof(Image), typeof(MiniMapMark));
            markGo.transform.SetParent(MiniMapSpriteController.inst.transform);
            mark = markGo.GetComponent<MiniMapMark>();
        }
        mark.target = transform;
    }

    void OnDisable()
    {
        if (mark)
            mark.target = null;
    }

    void OnDestroy()
    {
        if (mark)
            Destroy(mark.gameObject);
    }
}
