/*
 * Moves a rigidbody character from the animator's root motion. Each Update, unless stopped, it
 * turns the animator's per-frame displacement into a velocity scaled by m_Speed and keeps the
 * rigidbody's own vertical speed. It also feeds the input direction into the Vertical and
 * Horizontal animator floats and yaws the body 45 degrees per second under strong sideways input.
 * StopPlayer clears input and parameters and sets stop, after which Update does nothing.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(CapsuleCollider))]
public class PlayerControllerV2 : MonoBehaviour {
    float m_Horizontal, m_Vertical;
    Rigidbody m_Rigidbody;
    Animator m_Animator;
    Vector3 m_Velocity = Vector3.zero;
    public float m_Speed;
    bool stop;
    float m_TurnAmount;
    float m_ForwardAmount;
    void Start () {
        m_Rigidbody = GetComponent<Rigidbody>();
        m_Animator = GetComponent<Animator>();
    }

    private void FixedUpdate()
    {
        if (!stop)
        {
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (!stop)
        {
            // Input longer than 1 is normalized, so full diagonal input (1, 1), length about 1.41,
            // becomes about (0.71, 0.71).
            m_Velocity = m_Vertical * Vector3.forward + m_Horizontal * Vector3.right;
            if (m_Velocity.magnitude > 1f)
            {
                m_Velocity.Normalize();
            }
            // Dividing this frame's root-motion displacement by deltaTime gives a speed; a zero
            // deltaTime yields infinity or NaN, which the check below filters out.
            Vector3 v = (m_Animator.deltaPosition * m_Speed) / Time.deltaTime;
            m_TurnAmount = Mathf.Atan2(m_Velocity.x, m_Velocity.z);
            m_ForwardAmount = m_Velocity.z;
            v.y = m_Rigidbody.velocity.y;
            if (!float.IsNaN(v.x) && !float.IsInfinity(v.x) && !float.IsNaN(v.y) && !float.IsInfinity(v.y) && !float.IsNaN(v.z) && !float.IsInfinity(v.z))
            {
                m_Rigidbody.velocity = v;
            }

            UpdateAnimator();
            ApplyExtraTurnRotation();
        }
    }

    void ApplyExtraTurnRotation()
    {
        if (m_Horizontal > 0.5f && m_Horizontal <= 1f)
        {
            m_Animator.SetFloat("Horizontal", m_TurnAmount);
            transform.Rotate(0, 45 * Time.deltaTime, 0);
        }
        else if (m_Horizontal >= -1 && m_Horizontal <= -0.5f)
        {
            m_Animator.SetFloat("Horizontal", m_TurnAmount);
            transform.Rotate(0, -45 * Time.deltaTime, 0);
        }
        else
        {
            m_Animator.SetFloat("Horizontal", 0);
        }
    }

    void UpdateAnimator()
    {
        m_Animator.SetFloat("Vertical", m_ForwardAmount);
    }
    public void StopPlayer()
    {
        m_Horizontal = 0;
        m_Vertical = 0;
        m_Animator.SetFloat("Horizontal", 0);
        m_Animator.SetFloat("Vertical", 0);
        stop = true;
    }
}
