/*
 * Drives the player while the flame is unlit. It moves along its right axis from "Horizontal",
 * faces the move direction by flipping x scale, and allows two jumps. These are restored on
 * touching "Piso" or "Plataforma". While the flame is lit, movement and jumping stop and "Open" is
 * set. The Run, Jump, Fall and Open animator bools mirror this state. Landing on a "Plataforma"
 * makes the player its child, so it rides moving platforms.
 */
using UnityEngine;

public class MovementPlayer : MonoBehaviour
{
    public float speed = 0;
    public float jumpForce;
    /// <summary>
    /// Jumps left: 2 at start and after landing, decremented per jump, which allows one jump in the
    /// air.
    /// </summary>
    private int saltosC;

    private Animator animacion;
    private MovementFlame flame;
    private Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        flame = GameObject.FindGameObjectWithTag("Flame").GetComponent<MovementFlame>();
        saltosC = 2;
        animacion = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!flame.flame)
        {
            if (Input.GetButtonDown("Jump") && saltosC > 0)
            {
                animacion.SetBool("Jump", true);
                // Overwrites the whole velocity, so each jump discards any current fall speed.
                rb.velocity = new Vector2(0, jumpForce);
                saltosC--; 
            }
        }
        else
        {
            
        }
    }
    private void FixedUpdate()
    {
        if (!flame.flame)
        {
            float movement = Input.GetAxis("Horizontal");
            if (Input.GetAxis("Horizontal") != 0)
            {
                Vector3 dir = transform.right;
                Vector3 step = speed * movement * dir * Time.deltaTime;
                // Horizontal motion moves the transform directly rather than setting rb velocity,
                // so it does not disturb the vertical velocity set by jumps.
                transform.position += step;

                if(movement < 0)
                {
                    if (transform.localScale.x < 0)
                    {                        
                    }
                    else
                    {
                        transform.localScale = new Vector2(transform.localScale.x * -1, transform.localScale.y);
                    }
                }

                if ( movement > 0)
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
            // Together these two checks cover every input value: any nonzero value sets Run and
            // exactly zero clears it.
            if(Mathf.Abs(movement) > 0)
            {
                animacion.SetBool("Run", true);
            }
            if(movement == 0)
            {
                animacion.SetBool("Run", false);
            }

            // Open stays set after the flame is released and clears only once the flame reports
            // close, i.e. it is back at Mochila.
            if (flame.close)
            {
                animacion.SetBool("Open", false);
            }
            else
            {
            }
        }
        else
        {
            animacion.SetBool("Open", true);
        }
        // Evaluated every step in both modes, so Fall tracks descent even while the flame is lit.
        if(rb.velocity.y < 0)
        {
            animacion.SetBool("Fall", true);
        }
        else
        {
            animacion.SetBool("Fall", false);
        }
    }

    public void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Piso" || col.gameObject.tag == "Plataforma")
        {
            // Any collision with these tags restores jumps, including side contacts, since the
            // contact direction is not checked.
            saltosC = 2;
            animacion.SetBool("Jump", false);
            animacion.SetBool("Fall", false);
        }
        // Any collision that is not with a platform detaches the player, even from a platform it
        // is still standing on.
        if(col.gameObject.tag == "Plataforma")
        {
            gameObject.transform.SetParent(col.gameObject.transform);
        }
        else
        {
            gameObject.transform.SetParent(null);
        }
    }

    public void OnCollisionExit2D(Collision2D col)
    {
        // Leaving a platform detaches the player so it stops following it.
        if (col.gameObject.tag == "Plataforma")
        {
            gameObject.transform.SetParent(null);
        }
    }
}
