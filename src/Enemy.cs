/*
 * Chases the Player while it is closer than visionRadius and otherwise walks back to its spawn
 * position, at speed units per second. It turns to face the player by negating its x scale.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public float visionRadius;
    public float speed;
    private Vector3 initialPosition;
    private int vidaE;
    private GameObject player;
    // Start is called
    void Start()
    {
        vidaE = 3;
        player = GameObject.FindGameObjectWithTag("Player");
        initialPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 target = initialPosition;
        // Vector3.Distance includes z, so a depth difference between the two objects counts toward
        // the range.
        float distance = Vector3.Distance(player.transform.position, transform.position);
        // The comparison is strict: at exactly visionRadius the enemy heads home.
        if(distance < visionRadius)
        {
            target = player.transform.position;
        }
        float deltaStep = speed * Time.deltaTime;
        // MoveTowards never overshoots. For example, speed 4 at 60 fps moves about 0.067 units per
        // frame and lands exactly on the target when closer than that.
        transform.position = Vector3.MoveTowards(transform.position, target, deltaStep);

        Debug.DrawLine(transform.position, target, Color.green);
        // Negative x scale means facing left. The scale is flipped only when its sign is wrong, so
        // it does not toggle every frame; when both x values are equal neither branch runs.
        if (player.transform.position.x < transform.position.x)
        {
            if(transform.localScale.x < 0)
            {
            }
            else
            {
                transform.localScale = new Vector2(transform.localScale.x * -1, transform.localScale.y);
            }          
        }
        if (player.transform.position.x > transform.position.x)
        {
            if (transform.localScale.x > 0)
            {
            }
            else
            {
                transform.localScale = new Vector2(transform.localScale.x * -1, transform.localScale.y);
            }
        }
    }

    private void OnDrawWireSphere()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position,visionRadius);
    }
    /// <summary>
    /// Shows the vision radius in green when the object is selected in the editor.
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, visionRadius);
    }
}
