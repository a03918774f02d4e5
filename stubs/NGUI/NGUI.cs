// Stand-in for the NGUI UI toolkit: the widgets, helpers and inventory example types that the older screens use,
// with only the members they call. Widgets hold their values; nothing is drawn. NGUI's click and hover messages
// are sent by the host's `press` command.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color { get; set; } = Color.white;
    public float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }
}

public class UILabel : UIWidget
{
    public string text { get; set; } = "";
}

public class UISprite : UIWidget
{
    public string spriteName { get; set; } = "";
}

public class UIDrawCall
{
    public enum Clipping { None, SoftClip }
}

public class UIPanel : MonoBehaviour
{
    /// <summary>
    /// Panels start soft-clipped here, while NGUI's UIPanel starts with no clipping.
    /// </summary>
    public UIDrawCall.Clipping clipping { get; set; } = UIDrawCall.Clipping.SoftClip;
    public Vector2 clipSoftness { get; set; }
    public Vector4 clipRange { get; set; }
    public bool changedLastFrame { get; set; }

    /// <summary>How far the given bounds must move to sit inside the clip range.</summary>
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector4 r = clipRange;
        float left = r.x - r.z / 2, right = r.x + r.z / 2, bottom = r.y - r.w / 2, top = r.y + r.w / 2;
        return new Vector3(Offset(min.x, max.x, left, right), Offset(min.y, max.y, bottom, top), 0);
    }

    static float Offset(float min, float max, float lo, float hi)
    {
        if (max - min > hi - lo) return lo - min;
        if (min < lo) return lo - min;
        if (max > hi) return hi - max;
        return 0;
    }
}

public class UIScrollBar : UIWidget
{
    public delegate void OnScrollBarChange(UIScrollBar sb);
    public OnScrollBarChange onChange;
    float value;
    public float barSize { get; set; } = 1;
    public float scrollValue
    {
        get { return value; }
        set { float v = Mathf.Clamp01(value); if (v != this.value) { this.value = v; onChange?.Invoke(this); } }
    }
}

public class UIInput : MonoBehaviour
{
    public Color activeColor { get; set; } = Color.white;
    public bool selected { get; set; }
    public string text { get; set; } = "";

    /// <summary>NGUI's selection message: a click on the input selects it.</summary>
    void OnSelect(bool isSelected) { selected = isSelected; }

    /// <summary>While selected, the keys typed go into the text; a backspace takes the last one off.</summary>
    void Update()
    {
        if (!selected) return;
        foreach (char c in Input.inputString)
            text = c == '\b' ? (text.Length > 0 ? text.Substring(0, text.Length - 1) : text) : text + c;
    }
}

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = UnityEngine.Object.Instantiate(prefab);
        // Here the child keeps the prefab's own local position, rotation, scale and layer. NGUI's
        // AddChild instead resets the transform to identity and gives the child the parent's
        // layer.
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }
    public static int RandomRange(int min, int max) { return min == max ? min : UnityEngine.Random.Range(min, max + 1); }
}

public static class NGUIMath
{
    /// <summary>The bounds of the widgets under child, relative to root: plain positions, a unit box each.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform root, Transform child)
    {
        List<Vector3> points = child.GetComponentsInChildren<UIWidget>().Select(w => w.transform.position - root.position).ToList();
        if (points.Count == 0) return new Bounds(child.position - root.position, Vector3.zero);
        Vector3 min = new Vector3(points.Min(p => p.x), points.Min(p => p.y), points.Min(p => p.z)) - Vector3.one / 2;
        Vector3 max = new Vector3(points.Max(p => p.x), points.Max(p => p.y), points.Max(p => p.z)) + Vector3.one / 2;
        return new Bounds((min + max) / 2, max - min);
    }

    public static float SpringLerp(float from, float to, float strength, float deltaTime)
    {
        return Mathf.Lerp(from, to, 1f - (float)Math.Exp(-strength * deltaTime));
    }

    public static Vector3 SpringDampen(ref Vector3 velocity, float strength, float deltaTime)
    {
        float keep = (float)Math.Exp(-strength * deltaTime);
        Vector3 offset = velocity * ((1f - keep) / Math.Max(strength, 0.0001f));
        velocity = velocity * keep;
        return offset;
    }
}

[Serializable]
public class InvBaseItem
{
    public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket }
    public int id16;
    public string name;
    public Slot slot = Slot.None;
    public int minItemLevel = 1;
    public int maxItemLevel = 50;
}

[Serializable]
public class InvGameItem
{
    public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }
    public Quality quality = Quality.Sturdy;
    public int itemLevel = 1;
    readonly int id;
    public InvGameItem(int id, InvBaseItem bi) { this.id = id; baseItem = bi; }
    public InvBaseItem baseItem { get; private set; }
}

public class InvDatabase : MonoBehaviour
{
    static readonly List<InvDatabase> all = new List<InvDatabase>();
    public List<InvBaseItem> items = new List<InvBaseItem>();

    void OnEnable() { all.Add(this); }
    void OnDisable() { all.Remove(this); }

    public static InvDatabase[] list { get { return all.ToArray(); } }
    /// <summary>
    /// This compares the whole id with each item's id16 across all enabled databases and returns
    /// the first match. NGUI's FindByID splits the id instead: a database ID in the upper 16 bits
    /// and the item's ID in the lower 16.
    /// </summary>
    public static InvBaseItem FindByID(int id) { return all.SelectMany(d => d.items).FirstOrDefault(i => i.id16 == id); }
}

public class InvEquipment : MonoBehaviour
{
    readonly Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();

    /// <summary>Puts the item into its own slot and gives back what was there.</summary>
    public InvGameItem Equip(InvGameItem item)
    {
        return item != null && item.baseItem != null ? Replace(item.baseItem.slot, item) : item;
    }

    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        if (slot == InvBaseItem.Slot.None) return item;
        equipped.TryGetValue(slot, out InvGameItem previous);
        if (item == null) equipped.Remove(slot); else equipped[slot] = item;
        return previous;
    }

    public InvGameItem GetItem(InvBaseItem.Slot slot) { return equipped.TryGetValue(slot, out InvGameItem item) ? item : null; }
}

public class UIItemStorage : MonoBehaviour
{
    readonly List<InvGameItem> items = new List<InvGameItem>();

    public InvGameItem GetItem(int slot) { return slot >= 0 && slot < items.Count ? items[slot] : null; }

    public InvGameItem Replace(int slot, InvGameItem item)
    {
        if (slot < 0) return item;
        while (items.Count <= slot) items.Add(null);
        InvGameItem previous = items[slot];
        items[slot] = item;
        return previous;
    }
}

public abstract class UIItemSlot : MonoBehaviour
{
    protected abstract InvGameItem observedItem { get; }
    protected abstract InvGameItem Replace(InvGameItem item);
}
