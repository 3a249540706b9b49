/*
 * Sends mouse clicks or taps on this object's collider to GameManager.UserInput.
 */
using UnityEngine;

public class InputScript : MonoBehaviour
{
    void OnMouseDown()
    {
        GameManager.instance.UserInput();
    }
}
