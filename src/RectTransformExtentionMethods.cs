/*
 * Zeroing both offsets puts the rect's edges on its anchors, which fills the parent when the
 * anchors stretch.
 */
using UnityEngine;

public static class RectTransformExtentionMethods
{

    public static void FillParentContainer(this RectTransform rt)
    {
        rt.offsetMin = Vector2.zero;
        rt.offsetMax = Vector2.zero;
    }
}
