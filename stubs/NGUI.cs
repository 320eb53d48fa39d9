// Stand-in for NGUI (the UI toolkit) and its inventory example classes, which cannot be had here:
// a small working replacement of what src/ calls. Widgets keep their text, colour, sprite and size;
// nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width;
    public int height;

    /// <summary>The object this widget sits under.</summary>
    public Transform parent { get { return transform.parent; } }
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow }

    public string text = "";
    public Effect effectStyle;
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UIScrollView : MonoBehaviour
{
    /// <summary>How far the content is scrolled, 0..1 on each axis.</summary>
    public Vector2 dragAmount;

    public void SetDragAmount(float x, float y, bool updateScrollbars) { dragAmount = new Vector2(x, y); }
    public void ResetPosition() { dragAmount = Vector2.zero; }
}

public class UIGrid : MonoBehaviour
{
    public float cellHeight = 40f;

    /// <summary>Lays the children out in a column, top down.</summary>
    public void Reposition()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).position = transform.position + new Vector3(0, -cellHeight * i, 0);
        }
    }
}

public class UIInput : MonoBehaviour
{
    public string value = "";
}

public class UICamera : MonoBehaviour { }

public class UISlider : MonoBehaviour { }

public static class NGUITools
{
    public static Vector2 screenSize { get { return new Vector2(Screen.width, Screen.height); } }

    /// <summary>A copy of the prefab under parent.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        go.layer = parent.layer;
        return go;
    }

    /// <summary>Detaches at once and destroys.</summary>
    public static void Destroy(Object obj)
    {
        Object.Destroy(obj is Transform t ? t.gameObject : obj);
    }

    /// <summary>Both ends included.</summary>
    public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}

public class InvBaseItem
{
    public enum Slot { None, Weapon, Shield, Body, Head }

    public string name;
    public Slot slot;
    public int minItemLevel = 1;
    public int maxItemLevel = 50;
}

public class InvGameItem
{
    public enum Quality { Ruined, Cracked, Worn, Plain, Sound, Fine, Sharp, Refined, Superb, Charmed, Heroic, Mythic }

    public readonly int id;
    public readonly InvBaseItem baseItem;
    public Quality quality = Quality.Plain;
    public int itemLevel = 1;

    public InvGameItem(int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }

    public string name { get { return quality + " " + baseItem.name + " (level " + itemLevel + ")"; } }
}

public class InvDatabase : MonoBehaviour
{
    public List<InvBaseItem> items = new List<InvBaseItem>();

    /// <summary>The databases in the scene.</summary>
    public static InvDatabase[] list { get { return Engine.All<InvDatabase>().ToArray(); } }

    /// <summary>An ID is the item's index in its database.</summary>
    public static InvBaseItem FindByID(int id)
    {
        InvDatabase db = list.FirstOrDefault(d => id >= 0 && id < d.items.Count);
        return db != null ? db.items[id] : null;
    }
}

public class InvEquipment : MonoBehaviour
{
    readonly Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();

    public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

    /// <summary>Puts the item in the slot and hands back the one it held; an item made for another
    /// slot is handed back instead.</summary>
    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        if (item != null && item.baseItem.slot != slot) return item;
        InvGameItem previous = GetItem(slot);
        equipped[slot] = item;
        return previous;
    }

    public InvGameItem GetItem(InvBaseItem.Slot slot) { return equipped.TryGetValue(slot, out InvGameItem item) ? item : null; }
}

/// <summary>Shows the observed item on its label; a click swaps the item in hand with the slot's.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
    public static InvGameItem inHand;
    public UILabel label;

    protected abstract InvGameItem observedItem { get; }
    protected abstract InvGameItem Replace(InvGameItem item);

    void Update()
    {
        InvGameItem item = observedItem;
        label.text = item != null ? item.name : "";
    }

    void OnClick() { inHand = Replace(inHand); }
}
