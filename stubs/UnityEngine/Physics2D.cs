// Stands in for the Unity engine: plain 2D physics with gravity, boxes and their contact messages.
namespace UnityEngine;

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float gravityScale = 1;
}

public class Collider2D : Component
{
    public bool isTrigger;
}

public class BoxCollider2D : Collider2D
{
    public Vector2 size = new Vector2(1, 1);
}

public class Collision2D
{
    public GameObject gameObject { get; internal set; }
}

internal static class Physics2D
{
    internal static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

    internal static void Simulate()
    {
        List<GameObject> active = GameObject.scene.FindAll(g => g.activeSelf);
        foreach (Rigidbody2D body in active.SelectMany(g => g.components.OfType<Rigidbody2D>()))
        {
            body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
            body.transform.position += (Vector3)body.velocity * Time.deltaTime;
        }
        List<BoxCollider2D> colliders = active.SelectMany(g => g.components.OfType<BoxCollider2D>()).ToList();
        HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        for (int i = 0; i < colliders.Count; i++)
        {
            for (int j = i + 1; j < colliders.Count; j++)
            {
                BoxCollider2D a = colliders[i];
                BoxCollider2D b = colliders[j];
                Rigidbody2D body = a.GetComponent<Rigidbody2D>() ?? b.GetComponent<Rigidbody2D>();
                if (body == null || a.gameObject == b.gameObject || !a.gameObject.activeSelf || !b.gameObject.activeSelf)
                {
                    continue;
                }
                float overlapX = (a.size.x + b.size.x) / 2 - Mathf.Abs(a.transform.position.x - b.transform.position.x);
                float overlapY = (a.size.y + b.size.y) / 2 - Mathf.Abs(a.transform.position.y - b.transform.position.y);
                if (overlapX < 0 || overlapY < 0)
                {
                    continue;
                }
                touching.Add((a, b));
                if (!a.isTrigger && !b.isTrigger)
                {
                    Transform other = body.gameObject == a.gameObject ? b.transform : a.transform;
                    // Unlike Unity's solver, only the one body is pushed out, along the shallower
                    // overlap, and that velocity component is zeroed, with no friction or bounce.
                    if (overlapX < overlapY)
                    {
                        body.transform.position += new Vector3(body.transform.position.x < other.position.x ? -overlapX : overlapX, 0);
                        body.velocity.x = 0;
                    }
                    else
                    {
                        body.transform.position += new Vector3(0, body.transform.position.y < other.position.y ? -overlapY : overlapY);
                        body.velocity.y = 0;
                    }
                }
                if (contacts.Contains((a, b)))
                {
                    continue;
                }
                if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.Send("OnTriggerEnter2D", b);
                    b.gameObject.Send("OnTriggerEnter2D", a);
                }
                else
                {
                    a.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                    b.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                }
            }
        }
        // Only collisions get exit messages; a trigger that stops overlapping gets no
        // OnTriggerExit2D in this stub, unlike Unity.
        foreach ((BoxCollider2D a, BoxCollider2D b) in contacts.Except(touching).Where(c => !c.Item1.isTrigger && !c.Item2.isTrigger))
        {
            a.gameObject.Send("OnCollisionExit2D", new Collision2D { gameObject = b.gameObject });
            b.gameObject.Send("OnCollisionExit2D", new Collision2D { gameObject = a.gameObject });
        }
        contacts = touching;
    }
}
