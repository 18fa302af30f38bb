// Stand-in for Realistic Car Controller's car controller: physics-light driving of its Rigidbody from the CnControls axes.
using CnControls;
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class RCCCarControllerV2 : MonoBehaviour
{
    const float acceleration = 8f;   // m/s² at full input
    const float topSpeed = 25f;      // m/s
    const float rollingDrag = 2f;    // m/s² with no input
    const float brakeForce = 20f;    // m/s² while braking

    public bool engineRunning = true;
    public bool canControl = true;
    public float speed;      // km/h
    public float engineRPM;

    void FixedUpdate()
    {
        Rigidbody rb = GetComponent<Rigidbody>();
        float dt = Time.deltaTime;
        bool driving = engineRunning && canControl;
        float input = driving ? CnInputManager.GetAxis("Vertical") : 0f;
        float v = Vector3.Dot(rb.velocity, transform.forward);
        float nv;
        if (driving && CnInputManager.GetAxis("Jump") > 0.5f)
            nv = Mathf.MoveTowards(v, 0, brakeForce * dt);
        else if (input != 0)
            nv = Mathf.Clamp(v + input * acceleration * dt, -topSpeed, topSpeed);
        else
            nv = Mathf.MoveTowards(v, 0, rollingDrag * dt);
        rb.velocity = rb.velocity + transform.forward * (nv - v);
        speed = rb.velocity.magnitude * 3.6f;
        engineRPM = engineRunning ? 800f + speed * 40f : 0f;
    }

    public void KillOrStartEngine()
    {
        engineRunning = !engineRunning;
        Debug.Log(engineRunning ? "engine started" : "engine stopped");
    }
}
