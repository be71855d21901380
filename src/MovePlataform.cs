/*
 * Lets a possessed torch carry this object. It needs an Antorcha on the same GameObject. While the
 * flame is in pose mode and sitting at that torch's anchor, the "HorizontalR" and "VerticalR" axes
 * move the object along its own right and up axes at the flame's speed. The maxL/maxR limits stop
 * x movement and maxDown/maxUP stop y movement, in world coordinates.
 */
using UnityEngine;

public class MovePlataform : MonoBehaviour
{
    private MovementFlame flama;
    private Antorcha antor;
    public float maxUP;
    public float maxDown;
    public float maxR;
    public float maxL;
    
    // Start is called before the first frame update
    void Start()
    {
        flama = GameObject.FindGameObjectWithTag("Flame").GetComponent<MovementFlame>();
        antor = GetComponent<Antorcha>();
    }

    // Update is called once per frame
    void Update()
    {
        // Antorcha snaps the flame onto its own anchor each possessed frame, so this matches only
        // for the torch currently holding the flame; Unity's Vector3 == tolerates tiny float
        // differences.
        if (flama.pose && flama.transform.position == antor.flamaAn.transform.position)
        {
        float movement = Input.GetAxis("HorizontalR");
        // If any of the four limits is exactly zero, nothing moves, so zero cannot serve as a
        // boundary.
        if(maxDown != 0 && maxUP != 0 && maxL != 0 && maxR != 0)
        {          
            if (Input.GetAxis("HorizontalR") != 0)
            {
                // The bound is checked before stepping, so one step can cross it. For example,
                // with maxL -3, x -2.99 and a step of -0.05, x ends at -3.04, after which only
                // rightward input moves it.
                if (transform.position.x > maxL && movement < 0)
                {
                    // Bounds use world x and y while steps follow the object's own axes; the two
                    // agree only while it is unrotated.
                    Vector3 dir = transform.right;
                    Vector3 step = flama.speed * movement * dir * Time.deltaTime;
                    transform.position += step;
                }
                if (transform.position.x < maxR && movement > 0)
                {
                    Vector3 dir = transform.right;
                    Vector3 step = flama.speed * movement * dir * Time.deltaTime;
                    transform.position += step;
                }
            }
            float movimiento = Input.GetAxis("VerticalR");
            if (Input.GetAxis("VerticalR") != 0)
            {
                if (transform.position.y > maxDown && movimiento < 0)
                {
                    Vector3 dir = transform.up;
                    Vector3 step = flama.speed * movimiento * dir * Time.deltaTime;
                    transform.position += step;
                }
                if (transform.position.y < maxUP && movimiento > 0)
                {
                    Vector3 dir = transform.up;
                    Vector3 step = flama.speed * movimiento * dir * Time.deltaTime;
                    transform.position += step;
                }

            }
        }
        }
    }
}
