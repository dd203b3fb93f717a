using UnityEngine;

/// <summary>
/// A touch on the joystick panel starts the fall: the player gets its gravity, once per run.
/// </summary>
public class JoystickPanelKod : MonoBehaviour {

    public GameObject Player;
    public float YerCekimi;
    public bool YerCekimiKontrol;

    public void OnMouseDown()
    {
        if (YerCekimiKontrol == false)
        {
            Player.GetComponent<Rigidbody2D>().gravityScale = YerCekimi;
            YerCekimiKontrol = true;
        }
    }

}
