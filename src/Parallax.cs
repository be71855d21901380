using UnityEngine;

public class Parallax : MonoBehaviour
{
    [SerializeField]
    Vector2 parallaxMultiplicador;
    Transform cameraTransform;
    Vector3 lastCameraPosition;

    // Start is called before the first frame update
    void Start()
    {
        cameraTransform = Camera.main.transform;
        lastCameraPosition = cameraTransform.position;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Runs after every Update, so the camera has already moved this frame. A multiplier of 1 moves
    /// with the camera, and 0 stays fixed in the world. For example, a camera step of 2 on x with
    /// multiplier 0.5 moves the layer 1.
    /// </summary>
    void LateUpdate()
    {
        Vector3 delta = cameraTransform.position - lastCameraPosition;
        transform.position += new Vector3(delta.x * parallaxMultiplicador.x, delta.y * parallaxMultiplicador.y);

        lastCameraPosition = cameraTransform.position;
    }
}
