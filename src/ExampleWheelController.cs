/*
 * Spins a rigidbody wheel with the arrow keys and passes its spin to a shader. Up adds negative
 * torque about the local x axis and down adds positive torque. Each frame, the x angular velocity
 * is scaled into the _MotionAmount material property.
 */
using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
    private static class Uniforms
    {
        /// <summary>
        /// The property ID is looked up once and reused every frame.
        /// </summary>
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }

    public float acceleration;
    public Renderer motionVectorRenderer;

    private Rigidbody m_Rigidbody;

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        m_Rigidbody.maxAngularVelocity = 100f;
    }

    void Update()
    {
        // Basic acceleration force
        if (Input.GetKey(KeyCode.UpArrow))
            m_Rigidbody.AddRelativeTorque(-1f * acceleration, 0f, 0f, ForceMode.Acceleration);
        else if (Input.GetKey(KeyCode.DownArrow))
            m_Rigidbody.AddRelativeTorque(1f * acceleration, 0f, 0f, ForceMode.Acceleration);

        // Dividing by 100, the cap set in Start, maps the spin to -1..1. For example, -30 rad/s
        // gives 0.3, which is then clamped to 0.25.
        float motion = -m_Rigidbody.angularVelocity.x / 100f;
        if (motionVectorRenderer)
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(motion, -0.25f, 0.25f));
    }
}
