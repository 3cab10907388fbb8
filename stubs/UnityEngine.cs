// A plain stand-in for the Unity engine, not an engine: only the members this project calls.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y);
public record struct Vector3(float x, float y, float z);
public record struct Ray(Vector3 origin);
public record struct RaycastHit(Collider collider, Vector2 textureCoord);
public record struct LayerMask(int value);
public record Sprite(Texture2D texture);

public record struct Color(float r, float g, float b, float a)
{
    public static Color operator *(Color x, Color y) => new(x.r * y.r, x.g * y.g, x.b * y.b, x.a * y.a);
}

public record Texture2D(Color[,] pixels)
{
    public int width => pixels.GetLength(0);
    public int height => pixels.GetLength(1);
    /// <summary>
    /// An index outside the pixel grid throws here, unlike Unity, which clamps or repeats it by the
    /// texture's wrap mode.
    /// </summary>
    public Color GetPixel(int x, int y) => pixels[x, y];
}

public static class Time
{
    public static float timeScale = 1;
}

public class Transform
{
    public Vector3 position;
}

public class GameObject
{
    public string name, tag;
    public int layer;
    public Transform transform = new();
    internal List<Component> components = new();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() where T : Component => (T)gameObject.components.Find(c => c is T);
    public static implicit operator bool(Component component) => component != null;

    public void SendMessage(string methodName)
    {
        foreach (Component c in gameObject.components)
        {
            // Only non-public instance methods are found, so a public method of that name is never
            // called, unlike Unity, which calls public ones too.
            c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, null);
        }
    }
}

public class MonoBehaviour : Component
{
}

public class SpriteRenderer : Component
{
    public Color color = new Color(1, 1, 1, 1);
    public Sprite sprite;
}

// A 1 by 1 quad at its position, facing the camera.
public class Collider : Component
{
    public Collider()
    {
        Physics.colliders.Add(this);
    }
}

public static class Physics
{
    public static List<Collider> colliders = new();

    // Hits the nearest collider on a masked layer that the ray, along +z, crosses.
    public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, LayerMask layerMask)
    {
        hit = default;
        foreach (Collider c in colliders)
        {
            Vector3 p = c.transform.position;
            float t = p.z - ray.origin.z, u = ray.origin.x - p.x + 0.5f, v = ray.origin.y - p.y + 0.5f;
            if ((layerMask.value & 1 << c.gameObject.layer) != 0 && t >= 0 && t < maxDistance && u >= 0 && u <= 1 && v >= 0 && v <= 1)
            {
                maxDistance = t;
                hit = new(c, new(u, v));
            }
        }
        return hit.collider;
    }
}

// Looks along +z; its screen points are world points.
public class Camera
{
    public static Camera main = new();
    public Vector3 WorldToScreenPoint(Vector3 point) => point;
    public Ray ScreenPointToRay(Vector3 point) => new Ray(point);
}
