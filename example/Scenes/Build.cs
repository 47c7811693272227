// Small helpers that the scene builders use to make objects as a scene file would: named
// objects under a parent, sprites, UI texts and images, triggers, and prefabs. Art and sound are
// blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

public static class Build
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
            // A new child sits at its parent's origin, as a scene file's child without an offset.
            go.transform.localPosition = Vector3.zero;
        }
        go.SetActive(active);
        return go;
    }

    public static GameObject At(this GameObject go, float x, float y, float z = 0f)
    {
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>An object with a SpriteRenderer of the given alpha.</summary>
    public static GameObject SpriteObj(string name, GameObject parent = null, bool active = true, float alpha = 1f)
    {
        GameObject go = Obj(name, parent, active);
        go.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, alpha);
        return go;
    }

    public static Text Text(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        go.AddComponent<RectTransform>();
        return go.AddComponent<Text>();
    }

    public static Image Image(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        go.AddComponent<RectTransform>();
        return go.AddComponent<Image>();
    }

    public static Canvas Canvas(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        go.AddComponent<RectTransform>();
        return go.AddComponent<Canvas>();
    }

    public static BoxCollider2D Box(GameObject go, float width, float height, bool trigger = true)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    public static CircleCollider2D Circle(GameObject go, float radius, bool trigger = true)
    {
        CircleCollider2D circle = go.AddComponent<CircleCollider2D>();
        circle.radius = radius;
        circle.isTrigger = trigger;
        return circle;
    }

    public static Rigidbody2D Kinematic(GameObject go)
    {
        Rigidbody2D body = go.AddComponent<Rigidbody2D>();
        body.isKinematic = true;
        body.gravityScale = 0f;
        return body;
    }

    /// <summary>A prefab asset with a SpriteRenderer, tagged; not live until instantiated.</summary>
    public static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject go = Engine.Prefab(name);
        go.tag = tag;
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    /// <summary>A prefab that stands for art or an effect that no job depends on.</summary>
    public static GameObject Blank(string name)
    {
        return Prefab(name);
    }

    /// <summary>A prefab registered with Resources under the given path.</summary>
    public static GameObject Resource(string path, GameObject prefab)
    {
        Engine.RegisterResource(path, prefab);
        return prefab;
    }

    public static GameObject[] Blanks(string name, int count)
    {
        GameObject[] prefabs = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            prefabs[i] = Blank(name + i);
        }
        return prefabs;
    }

    public static Sprite Sprite(string name)
    {
        return new Sprite { name = name };
    }

    public static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = Sprite(name + i);
        }
        return sprites;
    }

    public static AudioClip Clip(string name, float length)
    {
        return new AudioClip(name, length);
    }

    /// <summary>An animation event: method is called on the object delay seconds after parameter is set (null: after enabling).</summary>
    public static Animator Animator(GameObject go, params (string parameter, float delay, string method)[] events)
    {
        Animator animator = go.AddComponent<Animator>();
        foreach ((string parameter, float delay, string method) e in events)
        {
            animator.AddEvent(e.parameter, e.delay, e.method);
        }
        return animator;
    }

    public static T With<T>(this T component, Action<T> set) where T : Component
    {
        set(component);
        return component;
    }
}
