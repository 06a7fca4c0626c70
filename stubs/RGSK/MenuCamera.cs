// Stand-in for RGSK's MenuCamera (the menu's orbit camera): only the distance that MenuScript sets.
using UnityEngine;

namespace RGSK
{
    public class MenuCamera : MonoBehaviour
    {
        public float distance;
    }
}
