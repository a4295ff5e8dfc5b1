using UnityEngine;

/// <summary>
/// The player's stick. Its output is the stick's axes divided by divider; in vertical-only mode the
/// horizontal output is 0.
/// </summary>
public class InvectorJoystick : MonoBehaviour
{
    public float divider = 1;
    private bool vertical_only;

    public float Horizontal
    {
        get { return vertical_only ? 0 : Input.GetAxis("Horizontal") / divider; }
    }

    public float Vertical
    {
        get { return Input.GetAxis("Vertical") / divider; }
    }

    public void chnage_both()
    {
        vertical_only = false;
    }

    public void chnage_vertial_only()
    {
        vertical_only = true;
    }
}
