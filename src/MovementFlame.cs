/*
 * Controls the flame companion. Holding "Flame" lights it, which makes it opaque and lets the
 * right stick move it on both axes. When released, it drifts back toward the "Mochila" object at a
 * third of its speed and turns transparent on arrival. pose is set by Antorcha, blocks stick
 * movement, and is cleared on every unlit frame. close tells MovementPlayer that the flame has
 * returned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovementFlame : MonoBehaviour
{
    public float speed = 0;
    public bool flame;
    public bool close;
    public Color transparente;
    public Color tangible;
    public bool pose;
    private GameObject mochila;
    private Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        close = false;
        flame = false;
        mochila = GameObject.FindGameObjectWithTag("Mochila");
        rb = GetComponent<Rigidbody2D>();
        // Detached so it moves independently until Antorcha parents it.
        gameObject.transform.SetParent(null);
    }
    // Update is called once per frame
    void Update()
    {
        if (!flame)
        {
            // Equality is reached once MoveTowards lands on the target.
            if(transform.position == mochila.transform.position)
            {
                gameObject.GetComponent<SpriteRenderer>().color = transparente;             
            }

            Vector3 target = mochila.transform.position;

            // For example, speed 9 gives a return speed of 3 units per second.
            float deltaStep = (speed/3) * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target, deltaStep);
            // Clearing pose here ends any possession as soon as the flame is unlit.
            pose = false;
            Debug.DrawLine(transform.position, target, Color.green);
        }
        else
        {
        }
        if (flame)
        {            
            gameObject.GetComponent<SpriteRenderer>().color = tangible;
        }

    }
    private void FixedUpdate()
    {
        // Input is sampled per physics step, and Update reads the resulting flame flag.
        if (Input.GetButton("Flame"))
        {
            flame = true;
            
        }
        else
        {
            flame = false;
            
            // Each physics step spent unlit at Mochila sets close and starts another one-second
            // timer, so close stays set while the flame rests there.
            if (transform.position == mochila.transform.position)
            {
                close = true;
                StartCoroutine(TiempoClose());
            }
            else
            {
                
            }

        }


        if (!flame)
        {
        }
        else
        {
            
        }
        if (!pose)
        {            
            float movement = Input.GetAxis("HorizontalR");
            if (Input.GetAxis("HorizontalR") != 0)
            {
                Vector3 dir = transform.right;            
                // Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
                Vector3 step = speed * movement * dir * Time.deltaTime;
                transform.position += step;
            }

            float movementRV = Input.GetAxis("VerticalR");
            // Vertical moves need the flame lit, but horizontal ones do not, so an unlit flame can
            // be pushed sideways while Update pulls it back.
            if (Input.GetAxis("VerticalR") != 0 && flame == true)
            {
                Vector3 dir = transform.up;
                Vector3 step = speed * movementRV * dir * Time.deltaTime;
                transform.position += step;
            }
        }
        
    }

    IEnumerator TiempoClose()
    {
        yield return new WaitForSeconds(1);
        close = false;
    }
}
