// A plain stand-in for the Unity engine's camera, text mesh and line renderer, not the engine: only the
// members that the scripts in src/ and the example call.
using System.Linq;

namespace UnityEngine
{
    // An unrotated orthographic camera looking along +z onto Screen.width x Screen.height pixels.
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        Matrix4x4? projection;

        // The active camera tagged MainCamera.
        public static Camera main =>
            Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
                .Select(o => o.GetComponent<Camera>()).FirstOrDefault(camera => camera != null);

        // Until set, an orthographic one from orthographicSize and the screen's aspect.
        public Matrix4x4 projectionMatrix
        {
            get
            {
                float halfWidth = orthographicSize * Screen.width / Screen.height;
                return projection ?? Matrix4x4.Ortho(-halfWidth, halfWidth, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane);
            }
            set => projection = value;
        }

        // Pixels from the bottom left; z is the distance from the camera.
        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Matrix4x4 m = projectionMatrix;
            Vector3 eye = transform.position;
            return new Vector3((m.m00 * (world.x - eye.x) + m.m03 + 1) / 2 * Screen.width,
                (m.m11 * (world.y - eye.y) + m.m13 + 1) / 2 * Screen.height, world.z - eye.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Matrix4x4 m = projectionMatrix;
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (2 * screen.x / Screen.width - 1 - m.m03) / m.m00,
                eye.y + (2 * screen.y / Screen.height - 1 - m.m13) / m.m11, eye.z + screen.z);
        }
    }

    public sealed class TextMesh : Component
    {
        public string text = "";
    }

    public sealed class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => positions[index] = position;

        internal override Component Clone()
        {
            var copy = (LineRenderer)base.Clone();
            copy.positions = (Vector3[])positions.Clone();
            return copy;
        }
    }
}
