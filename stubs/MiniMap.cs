// Stand-in for the minimap asset's item: it marks its object with an icon on the minimap.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    // The item's icon on the minimap.
    public GameObject Icon;

    public void HideItem() => Icon.SetActive(false);

    public void DestroyItem(bool immediate) => DestroyImmediate(Icon);
}
