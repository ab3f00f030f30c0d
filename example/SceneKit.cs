// Small helpers the scene builders use to create objects as a Unity scene would hold them (blank placeholder art).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Creates the objects that the scene builders need: GameObjects placed under a parent at a local
/// position, UI objects that carry a RectTransform, colliders, sprite renderers, labels, buttons,
/// animators and move data. Sprites are cached by name, so every request for the same name returns
/// one shared Sprite. Footprint sizes a collider to the footprint of an n-tile object.
/// </summary>
static class SceneKit
{
    public static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true, string tag = null)
    {
        var go = new GameObject(name);
        return Place(go, parent, x, y, z, active, tag);
    }

    public static GameObject Ui(string name, Transform parent, float x = 0, float y = 0, bool active = true, string tag = null) =>
        Place(new GameObject(name, typeof(RectTransform)), parent, x, y, 0, active, tag);

    /// <summary>
    /// The parent is set before the local position, so x, y and z are relative to that parent; the
    /// active flag is applied last, after the tag.
    /// </summary>
    static GameObject Place(GameObject go, Transform parent, float x, float y, float z, bool active, string tag)
    {
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, z);
        if (tag != null) go.tag = tag;
        go.SetActive(active);
        return go;
    }

    static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    public static Sprite Spr(string name, float w = 1, float h = 1)
    {
        // Only the first call for a name sets the size: Spr("soild", 1, 0.5f) followed by
        // Spr("soild") gives the same 1 x 0.5 sprite both times.
        if (!sprites.TryGetValue(name, out var s)) sprites[name] = s = new Sprite(name, new Vector2(w, h));
        return s;
    }

    public static BoxCollider2D Box(GameObject go, float w, float h, bool trigger = false, float offsetY = 0)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.offset = new Vector2(0, offsetY);
        box.isTrigger = trigger;
        return box;
    }

    public static SpriteRenderer Render(GameObject go, string sprite, float w = 1, float h = 1)
    {
        var r = go.AddComponent<SpriteRenderer>();
        r.sprite = Spr(sprite, w, h);
        return r;
    }

    /// <summary>A child "Sprite" that draws the object (MoveScript tints the renderers below its root).</summary>
    public static SpriteRenderer Body(GameObject go, string sprite, float w = 1, float h = 1) => Render(Go("Sprite", go.transform), sprite, w, h);

    public static TextMesh Mesh(string name, Transform parent, float x = 0, float y = 0)
    {
        return Go(name, parent, x, y).AddComponent<TextMesh>();
    }

    public static Text Label(string name, Transform parent, string text = "")
    {
        var t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image Picture(string name, Transform parent, string sprite = null)
    {
        var i = Ui(name, parent).AddComponent<Image>();
        if (sprite != null) i.sprite = Spr(sprite);
        return i;
    }

    /// <summary>A UI button; the listener stands for the persistent one that the scene would hold.</summary>
    public static Button Btn(string name, Transform parent, UnityAction onClick = null, bool active = true)
    {
        var go = Ui(name, parent, active: active);
        go.AddComponent<Image>();
        var b = go.AddComponent<Button>();
        // With no listener given, the button has no click action; callers that need arguments add
        // their own listener after creating the button.
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    public static Animator Anim(GameObject go, params AnimationClip[] clips)
    {
        var a = go.AddComponent<Animator>();
        a.Clips.AddRange(clips);
        return a;
    }

    public static AnimationClip Clip(string name, float length, string endEvent = "", string boolName = "", bool value = false, bool isDefault = false) =>
        new AnimationClip { Name = name, Length = length, Event = endEvent, Bool = boolName, Value = value, Default = isDefault };

    public static KhoItem Row(string name, Transform parent)
    {
        var go = Ui(name, parent);
        var row = go.AddComponent<KhoItem>();
        row.Img = go.AddComponent<Image>();
        // The count label is a child named after the row plus "Count".
        row.SoLuong = Label(name + "Count", go.transform);
        return row;
    }

    public static MoveInfor Info(string name, string path, int row = 0, int col = 0)
    {
        // Starts with empty timer and finished-product lists, so callers can add to TimeInf
        // straight away.
        return new MoveInfor { Name = name, Path = path, Cell = new Coordinate(row, col), TimeInf = new List<TimeInfor>(), HoanThanh = new List<LuongThucs>() };
    }

    /// <summary>The world position of a grid cell, as MoveScript places it (tiles are 1 x 0.5: PostionToGird needs a
    /// tile 1 unit wide).</summary>
    public static Vector3 Cell(int row, int col) => new Vector3(col + (row % 2 != 0 ? 0.5f : 0f), -0.25f * row, 0);
}

/// <summary>
/// The collider is 0.6 x 0.3 per tile and raised a quarter unit for each tile past the first: size
/// 1 gives 0.6 x 0.3 at offset 0, and size 3 gives 1.8 x 0.9 at offset 0.5.
/// </summary>
static class Footprint
{
    /// <summary>A collider inside a size-n footprint's diamond, which rises from its anchor tile.</summary>
    public static BoxCollider2D Box(GameObject go, int size) => SceneKit.Box(go, 0.6f * size, 0.3f * size, offsetY: 0.25f * (size - 1));
}
