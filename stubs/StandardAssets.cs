// Stand-in of the Standard Assets that the scripts use: CharacterMotor walks on the ground plane
// with no collisions, MouseLook turns by the mouse axes, the image effects draw nothing.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
    public Vector3 inputMoveDirection;
    float fSpeed = 3f;

    void Update()
    {
        Vector3 move = inputMoveDirection;
        move.y = 0f;
        transform.position += move * fSpeed * Time.deltaTime;
    }
}

public class MouseLook : MonoBehaviour
{
    float fSensitivity = 15f;

    void Update()
    {
        Vector3 angles = transform.localEulerAngles;
        angles.x -= Input.GetAxis("Mouse Y") * fSensitivity;
        angles.y += Input.GetAxis("Mouse X") * fSensitivity;
        transform.localEulerAngles = angles;
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class BloomOptimized : MonoBehaviour
    {
    }

    public class NoiseAndScratches : MonoBehaviour
    {
    }

    public class ContrastStretch : MonoBehaviour
    {
    }

    public class ScreenSpaceAmbientObscurance : MonoBehaviour
    {
    }

    public class ScreenSpaceAmbientOcclusion : MonoBehaviour
    {
    }
}
