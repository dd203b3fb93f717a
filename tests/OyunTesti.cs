using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scene afresh, with nothing saved, and plays it as the program does.
/// </summary>
public abstract class OyunTesti
{
    protected OyunYoneticisiKod Y => Sahne.Yonetici;
    protected PlayerKod O => Y.Player.GetComponent<PlayerKod>();
    protected Transform P => Y.Player.transform;

    protected OyunTesti()
    {
        PlayerPrefs.DeleteAll();
        Social.SonSkor = -1;
        Yukle("PBPBPKS");
    }

    protected static void Yukle(string parkur)
    {
        Sahne.Parkur = parkur;
        SceneManager.LoadScene("BloopBloop");
    }

    protected static void Kare(int kareler)
    {
        for (int i = 0; i < kareler; i++) Sahne.Kare();
    }

    // Plays the course from the main menu: the button, a touch, then frames.
    protected void Oyna(string parkur, int kareler)
    {
        Yukle(parkur);
        Y.AnaMenuOyunaBasla();
        Y.OyunYoneticisi.GetComponent<JoystickPanelKod>().OnMouseDown();
        Kare(kareler);
    }

    // The item at a place of a level on the fall line.
    protected GameObject Parca(int bolum, int sira) => O.Bolumler.transform.GetChild(bolum).GetChild(sira).gameObject;

    protected bool BolumAcik(int bolum) => O.Bolumler.transform.GetChild(bolum).gameObject.activeSelf;

    protected static string Gorsel(GameObject nesne) => nesne.GetComponent<Image>().sprite.name;

    protected AudioClip[] Calinanlar(GameObject nesne) => nesne.GetComponent<AudioSource>().Calinanlar.ToArray();
}
