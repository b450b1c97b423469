// Stand-in for the vehicle-physics asset (EVP): its camera controller and vehicle manager do
// nothing here (the host moves the bus), and the input's speed mode is always km.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
    }

    public class VehicleManager : MonoBehaviour
    {
    }

    public class VehicleStandardInput : MonoBehaviour
    {
        public enum VehicleSpeedMode
        {
            km
        }

        public static VehicleSpeedMode speedMode;
    }
}
