/*
 * Each frame this stores the body's vertical speed. While Dondurme is on, it rotates the player by
 * a step scaled by that speed, the frame time and a per-axis speed. The step flips sign when an
 * Euler angle leaves its band.
 */
using UnityEngine;

/// <summary>
/// Tilts the player in proportion to its vertical speed while Dondurme is set, reversing direction
/// whenever an angle passes its maximum or minimum.
/// </summary>
public class PlayerHareketKontrolKod : MonoBehaviour {

    private bool DondurmeKontrol = true;
    public bool Dondurme = false;

    public float DondurmeArtirim = 0.1f;

    public float DondurmeHiziX;
    public float DondurmeHiziY;
    public float DondurmeHiziZ = 75;

    public float YerCekimHiz;

    public float XRotMaks;
    public float XRotMin;
    public float YRotMaks;
    public float YRotMin;
    public float ZRotMaks;
    public float ZRotMin;

    void Update()
    {
        YerCekimHiz = GetComponent<Rigidbody2D>().velocity.y;

        if (Dondurme)
        {
            // Euler angles read back in the range 0 to 360, so the bounds must be given in that
            // range. Angles between the bounds keep the last direction.
            if (transform.eulerAngles.x > XRotMaks || transform.eulerAngles.y > YRotMaks || transform.eulerAngles.z > ZRotMaks)
            {
                DondurmeKontrol = false;
            }
            else if (transform.eulerAngles.x < XRotMin || transform.eulerAngles.y < YRotMin || transform.eulerAngles.z < ZRotMin)
            {
                DondurmeKontrol = true;
            }

            if (DondurmeKontrol == true)
            {
                // Example: DondurmeArtirim 0.1, deltaTime 0.02, DondurmeHiziZ 75 and a falling
                // speed of -10 give a z step of +1.5 degrees. Rising flips the sign.
                transform.Rotate(new Vector3(-DondurmeArtirim * Time.deltaTime * DondurmeHiziX * YerCekimHiz, -DondurmeArtirim * Time.deltaTime * DondurmeHiziY * YerCekimHiz, -DondurmeArtirim * Time.deltaTime * DondurmeHiziZ * YerCekimHiz));
            }
            else if (DondurmeKontrol == false)
            {
                transform.Rotate(new Vector3(DondurmeArtirim * Time.deltaTime * DondurmeHiziX * YerCekimHiz, DondurmeArtirim * Time.deltaTime * DondurmeHiziY * YerCekimHiz, DondurmeArtirim * Time.deltaTime * DondurmeHiziZ * YerCekimHiz));
            }
        }
    }

}
