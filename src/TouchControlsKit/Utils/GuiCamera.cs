/*
 * Publishes the GUI camera and its transform as static properties, set in Awake, so other code can
 * convert screen positions to world points.
 */
using UnityEngine;

namespace TouchControlsKit.Utils
{
    [RequireComponent(typeof(Camera))]
    public sealed class GuiCamera : MonoBehaviour
    {
        public static Camera m_Camera { get; private set; }
        public static Transform m_Transform { get; private set; }

        public static Vector2 ScreenToWorldPoint(Vector2 position)
        {
            // Needs Awake to have run first; the Vector3 result is narrowed to Vector2, dropping
            // z.
            return m_Camera.ScreenToWorldPoint(position);
        }

        void Awake()
        {
            m_Transform = transform;
            m_Camera = GetComponent<Camera>();
        }
    }
}
