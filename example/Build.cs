// The start's scene-building helpers: objects, the camera, colliders, and blank placeholders for inspector slots.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>What the editor's scene files would hold, made in code.</summary>
public static class Build
{
    /// <summary>An active object at a position, with components added in order.</summary>
    public static GameObject Obj(string name, Vector3 position, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.position = position;
        return go;
    }

    public static GameObject Obj(string name, params Type[] components)
    {
        return Obj(name, Vector3.zero, components);
    }

    /// <summary>An object at its parent's position, parented to it, with components added in order.</summary>
    public static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        var go = Obj(name, parent.transform.position, components);
        go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>An object holding one script, returned for wiring.</summary>
    public static T Script<T>(string name, Vector3 position = default(Vector3)) where T : Component
    {
        return Obj(name, position, typeof(T)).GetComponent<T>();
    }

    /// <summary>The main camera: orthographic, at z -10, looking along +z.</summary>
    public static Camera MainCamera(string name = "Main Camera")
    {
        var go = Obj(name, new Vector3(0, 0, -10), typeof(Camera), typeof(AudioSource));
        go.tag = "MainCamera";
        var cam = go.GetComponent<Camera>();
        cam.orthographicSize = 6;
        return cam;
    }

    public static SphereCollider Sphere(GameObject go, float radius, bool trigger = false)
    {
        var c = go.AddComponent<SphereCollider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    public static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false)
    {
        var c = go.AddComponent<BoxCollider>();
        c.size = size;
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>Objects named name[0]..name[n-1], inactive unless active is set.</summary>
    public static GameObject[] Pool(string name, int count, bool active = false, params Type[] components)
    {
        return Enumerable.Range(0, count).Select(i =>
        {
            var go = Obj(name + "[" + i + "]", components);
            go.SetActive(active);
            return go;
        }).ToArray();
    }

    /// <summary>
    /// Gives every inspector slot of the scene's scripts that is still empty a blank placeholder named
    /// after its field: an inactive object for a GameObject, an active object holding the component for
    /// a component, a fresh asset for a clip, texture or material. Array elements are named field[i].
    /// Slots typed as one of the game's own scripts stay for the scene to wire.
    /// </summary>
    public static void Placeholders()
    {
        foreach (var go in Engine.Objects.ToArray())
        {
            foreach (var script in go.GetComponents<MonoBehaviour>())
            {
                if (script.GetType().Assembly != typeof(Resources).Assembly) continue;
                foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    var value = field.GetValue(script);
                    if (field.FieldType.IsArray)
                    {
                        if (value is Array array)
                        {
                            for (int i = 0; i < array.Length; i++)
                            {
                                if (IsEmpty(array.GetValue(i))) array.SetValue(Blank(field.FieldType.GetElementType(), field.Name + "[" + i + "]"), i);
                            }
                        }
                    }
                    else if (IsEmpty(value))
                    {
                        var blank = Blank(field.FieldType, field.Name);
                        if (blank != null) field.SetValue(script, blank);
                    }
                }
            }
        }
    }

    static bool IsEmpty(object value)
    {
        return value == null || (value is UnityEngine.Object o && !o);
    }

    static object Blank(Type type, string name)
    {
        if (type == typeof(GameObject))
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return go;
        }
        if (type == typeof(Transform)) return new GameObject(name).transform;
        if (type == typeof(AudioClip)) return new AudioClip(name);
        if (type == typeof(Texture)) return new Texture2D(1, 1) { name = name };
        if (type == typeof(Material)) return new Material((Shader)null) { name = name };
        if (!typeof(Component).IsAssignableFrom(type) || type.Assembly == typeof(Resources).Assembly) return null;
        if (type == typeof(Collider)) type = typeof(SphereCollider);
        if (type == typeof(Renderer)) type = typeof(MeshRenderer);
        if (type.IsAbstract) return null;
        var holder = new GameObject(name);
        if (typeof(Collider).IsAssignableFrom(type)) holder.transform.position = new Vector3(0, 1000, 0);
        return holder.AddComponent(type);
    }
}
