using UnityEngine;

/// <summary>
/// Keeps the camera at its starting height offset from the player while enabled.
/// </summary>
public class KameraKontrolKod : MonoBehaviour {

    public GameObject Player;
    float YukseklikFarki;

    void Start()
    {
        YukseklikFarki = transform.position.y - Player.transform.position.y;
    }

    void Update()
    {
        transform.position = new Vector3(transform.position.x, Player.transform.position.y + YukseklikFarki, transform.position.z);
    }

}
