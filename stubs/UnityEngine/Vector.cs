// Stands in for the Unity engine: its vectors, colours and math.
namespace UnityEngine;

public struct Vector3
{
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public Vector3(float x, float y) : this(x, y, 0)
    {
    }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static Vector3 operator *(Vector3 a, float d)
    {
        return new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public static Vector3 operator *(float d, Vector3 a)
    {
        return a * d;
    }

    public static bool operator ==(Vector3 a, Vector3 b)
    {
        return Distance(a, b) < 1e-5f;
    }

    public static bool operator !=(Vector3 a, Vector3 b)
    {
        return !(a == b);
    }

    public static float Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        float distance = Distance(current, target);
        if (distance <= maxDistanceDelta || distance == 0)
        {
            return target;
        }
        return current + (target - current) * (maxDistanceDelta / distance);
    }
}

public struct Vector2
{
    public float x;
    public float y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static float Distance(Vector2 a, Vector2 b)
    {
        return Vector3.Distance(a, b);
    }

    public static implicit operator Vector3(Vector2 v)
    {
        return new Vector3(v.x, v.y);
    }

    public static implicit operator Vector2(Vector3 v)
    {
        return new Vector2(v.x, v.y);
    }
}

public struct Color
{
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public static Color red
    {
        get { return new Color(1, 0, 0, 1); }
    }

    public static Color green
    {
        get { return new Color(0, 1, 0, 1); }
    }

    public static Color yellow
    {
        get { return new Color(1, 0.92f, 0.016f, 1); }
    }
}

public static class Mathf
{
    public static float Abs(float f)
    {
        return Math.Abs(f);
    }
}
