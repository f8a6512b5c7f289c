using UnityEngine;
using CnControls;

/// <summary>
/// Tells whether the joystick is being moved.
/// </summary>
public class InputManager : MonoBehaviour
{
    public static bool isMoving;

    void Update()
    {
        isMoving = CnInputManager.GetAxis("Horizontal") != 0 || CnInputManager.GetAxis("Vertical") != 0;
    }
}
