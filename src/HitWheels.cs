using UnityEngine;

public class HitWheels : MonoBehaviour
{
    public WheelHit hit;
    public WheelCollider FL;
    public WheelCollider FR;
    public WheelCollider RL;
    public WheelCollider RR;
    public Rigidbody body;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // Low drag applies only while all four wheels touch the ground; one wheel in the air gives
        // high drag. Each call overwrites hit.
        if (RR.GetGroundHit(out hit) && RL.GetGroundHit(out hit) && FL.GetGroundHit(out hit) && FR.GetGroundHit(out hit))
        {
            body.drag = 0.05f;
        }
        else
        {
            body.drag = 1.5f;
        }

    }
}
