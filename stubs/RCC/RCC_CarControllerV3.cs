// Stand-in for the Realistic Car Controller's car script: the figures and switches that the game
// reads and sets. Car physics is not rebuilt.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
    public bool engineRunning = true;
    public float speed;
    public float maxspeed;
    public float maxEngineRPM;
    public float engineTorque;
    public float brakeTorque;
}
