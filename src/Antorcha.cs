/*
 * Lets the flame possess this torch. When the flame is lit and within findRadius, the cuadro
 * prompt is shown, and pressing "Atack" latches the possession flag. While possessed, each frame
 * snaps the flame to the hidden flamaAn anchor, makes it a child of this torch, sets its pose flag
 * and drives the "poseido" animator bool. Leaving range or unlighting the flame releases it, and
 * MovePlataform reads pose and flamaAn to decide when to move.
 */
using UnityEngine;

public class Antorcha : MonoBehaviour
{
    private GameObject flamita;
    public GameObject cuadro;
    public MovementFlame flama;
    private bool cuadroBtn;
    public GameObject flamaAn;
    /// <summary>
    /// Latches true on a single press and stays true until the flame leaves range or goes unlit, so
    /// the button need not be held.
    /// </summary>
    private bool pose;
    private Animator anim;
    private Vector2 initialPoint;
    public float findRadius;
    // Start is called before the first frame update
    void Start()
    {
        initialPoint = transform.position;
        pose = false;
        anim = GetComponent<Animator>();
        // The anchor is hidden; only its position is used, as the spot the flame is snapped to.
        flamaAn.SetActive(false);
        flamita = GameObject.FindGameObjectWithTag("Flame");
        // flamita and flama are the same "Flame"-tagged object, kept both as a GameObject for its
        // transform and as its MovementFlame component.
        flama = GameObject.FindGameObjectWithTag("Flame").GetComponent<MovementFlame>();
    }

    // Update is called once per frame
    void Update()
    { 
        float distance = Vector2.Distance(flamita.transform.position, transform.position);
        // Both conditions are needed, e.g. with findRadius 2 a lit flame at distance 1.5 shows the
        // prompt, while an unlit one at the same distance hides it.
        if (distance <= findRadius  && flama.flame)
        {
            cuadro.SetActive(true);
            cuadroBtn = true;
        }
        else
        {
            cuadro.SetActive(false);
            cuadroBtn = false;
        }

            if (cuadroBtn)
        {
            if (Input.GetButton("Atack"))
            {
                pose = true;
            }
            if (flama.flame && pose)
            {               
                anim.SetBool("poseido", true);
                flama.pose = true;              
                flamita.transform.position = flamaAn.transform.position;
                if(flamita.transform.position == flamaAn.transform.position)
                {
                }
                // Once parented, the flame follows the torch between snaps.
                flama.gameObject.transform.SetParent(transform);
                cuadro.SetActive(false);
            }
            else
            {
                
            }   
        
        }
        else
        {
            // Only detaches the flame if this torch holds it, so a torch that is out of range does
            // not free a flame another torch has possessed.
            if (flama.transform.parent == transform)
            {
                flama.gameObject.transform.SetParent(null);
            }
            pose = false;
            anim.SetBool("poseido", false);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
    }
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, findRadius);
    }
}
