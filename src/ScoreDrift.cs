using UnityEngine;

public class ScoreDrift : MonoBehaviour
{
    public float total_points;
    Rigidbody body;

    void Start()
    {
        body = GetComponent<Rigidbody>();
    }

    // Each frame the car slides sideways scores its sideways speed times the frame's time.
    void Update()
    {
        float drift = Mathf.Abs(Vector3.Dot(body.velocity, transform.right));
        if (drift > 1f)
        {
            total_points += drift * Time.deltaTime;
        }
    }
}
