/*
 * Keeps the camera at the offset from the Player captured at start. It zooms the orthographic size
 * out toward 2.5 times its starting value while the flame is lit, and back toward the start value
 * otherwise, by 0.1 per frame. The steps are not scaled by deltaTime, so zoom speed follows frame
 * rate.
 */
using UnityEngine;

public class Camara : MonoBehaviour
{
    GameObject player;
    private MovementFlame flame;
    private float sizeI;
    private float sizeF;
    private Vector3 offset;

    private void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Start is called before the first frame update
    void Start()
    {
        flame = GameObject.FindGameObjectWithTag("Flame").GetComponent<MovementFlame>();
        sizeI = gameObject.GetComponent<Camera>().orthographicSize;
        // A start size of 5 gives a limit of 12.5. The check comes before the step, so the size
        // can pass either limit by up to 0.1.
        sizeF = gameObject.GetComponent<Camera>().orthographicSize * 2.5f;
        offset = transform.position - player.transform.position;
        // Detached after the offset is taken, so only the Update assignment positions the camera.
        gameObject.transform.SetParent(null);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = player.transform.position + offset;
        if (flame.flame)
        {
            if (gameObject.GetComponent<Camera>().orthographicSize < sizeF)
            {
                gameObject.GetComponent<Camera>().orthographicSize += 0.1f;
            }
        }
        else
        {
            if (gameObject.GetComponent<Camera>().orthographicSize > sizeI)
            {
                gameObject.GetComponent<Camera>().orthographicSize -= 0.1f;
            }
        }
    }
}
