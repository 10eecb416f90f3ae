/*
 * Gives the main camera an orthographic projection spanning plus or minus orthographicSize
 * vertically and plus or minus orthographicSize times aspect horizontally.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    private Camera camera;
    public float orthographicSize = 5f;
    public float aspect = 2.1f;

    // Start is called before the first frame update
    void Start()
    {
        camera = GetComponent<Camera>();
        // With the defaults the view spans x from -10.5 to 10.5 and y from -5 to 5.
        Camera.main.projectionMatrix = Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, camera.nearClipPlane, camera.farClipPlane);
    }
}
