// Stand-in for the third-party camera controller (namespace BE) that GameTutorial.cs calls: it only
// keeps whether camera rotation is on.
using UnityEngine;

namespace BE
{
    public class MobileRTSCam : MonoBehaviour
    {
        public static bool rotationOn = true;

        public static void TurnRotateFunctions(bool on)
        {
            rotationOn = on;
        }
    }
}
