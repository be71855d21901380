/*
 * Stores a respawn point. Touching a "CHP" trigger saves this object's current position and
 * disables that trigger, so each checkpoint is used once. A "Muerte" trigger or collision, or
 * holding K, moves the object back to the saved point.
 */
using UnityEngine;

public class CheckPoints : MonoBehaviour
{
    /// <summary>
    /// Until a checkpoint is touched this holds Vector3.zero, so an earlier death or K press sends
    /// the object to the world origin.
    /// </summary>
    Vector3 checkPoint;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.K))
        {
            transform.position = checkPoint;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "CHP")
        {
            checkPoint = transform.position;
            other.gameObject.SetActive(false);
        }

        if (other.tag == "Muerte")
        {
            transform.position = checkPoint;
        }
    }

    public void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "Muerte")
        {
            transform.position = checkPoint;
        }
    }
}
