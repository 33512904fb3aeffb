// Stand-ins for the third-party assets that the scripts name (an action camera, a mobile first-person
// controller, and a spline path follower for the tank). The scripts only switch them on and off, so each
// is a plain MonoBehaviour; nothing moves or renders.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour
{
}

public class FPSInputControllerMobile : MonoBehaviour
{
}

public class SplineController : MonoBehaviour
{
}

public class SplineInterpolator : MonoBehaviour
{
}
