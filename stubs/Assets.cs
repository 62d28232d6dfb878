// Stand-ins for the outside assets the scripts call: the car controller (RCC_*), the standard
// assets' camera script, the missile (MoverMissile, Damage) and the minimap (bl_MiniMap). Each
// holds only the members the scripts use; none drives, aims, flies or draws anything.
using UnityEngine;

public class RCC_Settings
{
    public static readonly RCC_Settings Instance = new RCC_Settings();
    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
}

public class RCC_Camera : MonoBehaviour { }

public class RCC_CarControllerV3 : MonoBehaviour { }

public class MoverMissile : MonoBehaviour
{
    public float Speed, SpeedMax, SpeedMult;
}

public class Damage : MonoBehaviour { }

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}

namespace UnityStandardAssets.Cameras
{
    public class LookatTarget : MonoBehaviour { }
}
