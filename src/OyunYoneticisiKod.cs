/*
 * Drives the menu and run flow of the game scene. Panel buttons call the public methods, which
 * switch panels, start a fresh run or a second-chance run, toggle sound and show ads. Start copies
 * MaksimumBolum into PlayerPrefs, where PlayerKod reads it, and restores the saved skin, sound
 * icon and scores. State is shared through PlayerPrefs keys and by writing the public fields of
 * the player's PlayerKod directly. PlayerKod increments OynamaSayisi on each game over, and this
 * class shows an interstitial when that count is a multiple of five. The SesAcikmi flag is
 * inverted: 0, which is also the default for a missing key, means sounds play.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OyunYoneticisiKod : MonoBehaviour {

    public GameObject MenuPanel;
    public GameObject BilgiPanel;
    public GameObject AlisVerisPanel;
    public GameObject OyunPanel;
    public GameObject OyunBittiPanel;
    public GameObject BolumTamamlandiPanel;
    public GameObject JoystickPanel;

    public GameObject Player;
    public GameObject OyunYoneticisi;
    public GameObject Kamera;

    public GameObject SesKontrol;

    public Text MPEnIyiSkor;
    public Text APEnIyiSkor;
    public Text APToplamPuan;
    public Text VersiyonText;

    /// <summary>
    /// Number of levels. It is stored under the MaksimumBolum key so PlayerKod can bound its level
    /// index and build its level label.
    /// </summary>
    public int MaksimumBolum;
    public int ReklamGostermeSayisi;

    public AudioClip MenuSes;
    public AudioClip OyunaBaslaSes;

    void Start()
    {
        PlayerPrefs.SetInt("MaksimumBolum", MaksimumBolum);

        Debug.Log("Player Material = " + PlayerPrefs.GetString("PlayerMateril"));

        if (PlayerPrefs.GetString("PlayerMateril") != "")
        {
            Debug.Log("Player Material Degişti!");
            // The material and the mesh names come from two separate keys, and each is loaded from
            // its own Resources folder.
            Player.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Materyaller/" + PlayerPrefs.GetString("PlayerMateril"));
            Player.GetComponent<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/" + PlayerPrefs.GetString("PlayerMesh"));
        }

        // A value of 1 means muted and shows the sound-off icon; 0 shows the sound-on icon.
        if (PlayerPrefs.GetInt("SesAcikmi") == 1)
        {
            SesKontrol.GetComponent<Image>().sprite = Resources.Load<Sprite>("ikonlar/menu-sound-off");
        }
        else if (PlayerPrefs.GetInt("SesAcikmi") == 0)
        {
            SesKontrol.GetComponent<Image>().sprite = Resources.Load<Sprite>("ikonlar/menu-sound-on");
        }

        // Time.timeScale is static and outlives scene loads, and PlayerKod sets it to 0 on game
        // over, so a reloaded scene must set it back.
        Time.timeScale = 1f;

        MPEnIyiSkor.text = PlayerPrefs.GetFloat("EnIyiSkor").ToString("0");
        APEnIyiSkor.text = PlayerPrefs.GetFloat("EnIyiSkor").ToString("0");
        APToplamPuan.text = PlayerPrefs.GetInt("ToplamPuan").ToString("0");

        ReklamScriptAdmob.BannerGoster();
        ReklamScriptAdmob.InterstitialReklamAl();
    }

    public void AnaMenuOyunaBasla()
    {
        if (PlayerPrefs.GetInt("SesAcikmi") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(OyunaBaslaSes);
        }

        OyunPanel.SetActive(true);
        JoystickPanel.SetActive(true);
        MenuPanel.SetActive(false);

        // Sets the player's scale and facing for play and switches off both motion components,
        // which stops the tilt driven by PlayerHareketKontrolKod.
        Player.transform.localScale = new Vector3(1700, 1700, 1700);
        Player.transform.rotation = Quaternion.Euler(0, 180, 0);

        Player.GetComponent<PlayerHareketKontrolKod>().enabled = false;
        Player.GetComponent<HareketKontrolKod>().enabled = false;
    }

    public void OyunIciOyunaBasla()
    {
        // Reactivates every level container the last run reached, because FindGameObjectsWithTag
        // below returns only active objects. BolumlerKapat at the end hides containers from index
        // 2 upward again.
        Player.GetComponent<PlayerKod>().BolumlerAc();

        if (PlayerPrefs.GetInt("SesAcikmi") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(OyunaBaslaSes);
        }

        // 0 % 5 is also 0, so the interstitial shows when the count is 0 or a multiple of five,
        // for example after the fifth game over. The count then restarts at 0.
        if (PlayerPrefs.GetInt("OynamaSayisi") % 5 == 0)
        {
            ReklamScriptAdmob.InsterstitialGoster();
            PlayerPrefs.SetInt("OynamaSayisi", 0);
        }

        OyunPanel.SetActive(true);
        JoystickPanel.SetActive(true);
        MenuPanel.SetActive(false);
        OyunBittiPanel.SetActive(false);
        BolumTamamlandiPanel.SetActive(false);

        Player.transform.position = new Vector3(5, 5.7f, 75);
        Player.transform.rotation = Quaternion.Euler(0, 180, 0);

        // Undoes the freeze that PlayerKod applies on game over.
        Time.timeScale = 1f;

        GameObject[] Engeller = GameObject.FindGameObjectsWithTag("EngelTag");
        foreach (GameObject Engel in Engeller)
        {
            // Game over hides every obstacle renderer, so they are all shown again here.
            Engel.GetComponent<Renderer>().enabled = true;
        }

        GameObject[] Puanlar = GameObject.FindGameObjectsWithTag("PuanTag");
        foreach (GameObject Puan in Puanlar)
        {
            // Collecting a point only hides its renderer, so this makes every point visible again.
            Puan.GetComponent<Renderer>().enabled = true;
        }

        GameObject[] BolumGecisNoktalari = GameObject.FindGameObjectsWithTag("BolumGecisTag");
        foreach (GameObject BolumGecisNoktasi in BolumGecisNoktalari)
        {
            // PlayerKod disables each gate's collider once it is passed; re-enabling the colliders
            // lets the levels count again.
            BolumGecisNoktasi.GetComponent<BoxCollider2D>().enabled = true;
        }

        // Resets PlayerKod's run state: timer, score, level 1, checkpoint and second-chance use
        // count. The second-chance button is enabled again.
        Player.GetComponent<PlayerKod>().GecenSure = 0f;
        Player.GetComponent<PlayerKod>().SkorKontrol = true;
        Player.GetComponent<PlayerKod>().Skor = 0f;
        Player.GetComponent<PlayerKod>().OyunBittiKontrol = true;
        Player.GetComponent<PlayerKod>().Bolum = 1;
        Player.GetComponent<PlayerKod>().IkinciSansBaslamaNoktasi = 0f;
        Player.GetComponent<PlayerKod>().IkinciSansSkor = 0f;
        Player.GetComponent<PlayerKod>().YanmaSayisi = 0;
        Player.GetComponent<PlayerKod>().IkinciSansOynaButton.GetComponent<Button>().enabled = true;
        Player.GetComponent<PlayerKod>().SkorImg.gameObject.SetActive(true);
        Player.GetComponent<PlayerKod>().EnIyiSkorImg.gameObject.SetActive(false);

        OyunYoneticisi.GetComponent<JoystickPanelKod>().YerCekimiKontrol = false;
        OyunYoneticisi.GetComponent<JoystickPanelKod>().OnMouseDown();

        Player.GetComponent<TrailRenderer>().enabled = true;
        // The camera stop disables the camera script; a new run follows the player again.
        Kamera.GetComponent<KameraKontrolKod>().enabled = true;
        // The sky colour returns to the first entry to match RenkSirasi 0, since each passed gate
        // advances it.
        Player.GetComponent<PlayerKod>().RenkSirasi = 0;
        Player.GetComponent<PlayerKod>().Gokyuzu.SetColor("_Color", Player.GetComponent<PlayerKod>().Renkler[0]);
        Player.GetComponent<PlayerKod>().BolumlerKapat();
    }

    public void OyunIciİkinciSansOyunaBasla()
    {
        // The rewarded ad is started with a null callback, so the run resumes at once without
        // waiting for its result. The interstitial count restarts at 0.
        ReklamScriptAdmob.RewardedReklamGoster(null);
        PlayerPrefs.SetInt("OynamaSayisi", 0);

        if (PlayerPrefs.GetInt("SesAcikmi") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(OyunaBaslaSes);
        }

        OyunPanel.SetActive(true);
        JoystickPanel.SetActive(true);
        MenuPanel.SetActive(false);
        OyunBittiPanel.SetActive(false);
        BolumTamamlandiPanel.SetActive(false);

        // Resumes 1.5 units above the height of the last gate passed, keeping the x and z of a
        // fresh start. Rotation is left as it is.
        Player.transform.position = new Vector3(5f, Player.GetComponent<PlayerKod>().IkinciSansBaslamaNoktasi + 1.5f, 75f);

        Time.timeScale = 1f;

        GameObject[] Engeller = GameObject.FindGameObjectsWithTag("EngelTag");
        foreach (GameObject Engel in Engeller)
        {
            Engel.GetComponent<Renderer>().enabled = true;
        }

        GameObject[] Puanlar = GameObject.FindGameObjectsWithTag("PuanTag");
        foreach (GameObject Puan in Puanlar)
        {
            Puan.GetComponent<Renderer>().enabled = true;
        }

        // The score rolls back to its value at the last gate. Bolum, the gate colliders, the timer
        // and YanmaSayisi are kept, so progress up to that gate stands.
        Player.GetComponent<PlayerKod>().SkorKontrol = true;
        Player.GetComponent<PlayerKod>().Skor = Player.GetComponent<PlayerKod>().IkinciSansSkor;
        Player.GetComponent<PlayerKod>().OyunBittiKontrol = true;
        Player.GetComponent<PlayerKod>().SkorImg.gameObject.SetActive(true);
        Player.GetComponent<PlayerKod>().EnIyiSkorImg.gameObject.SetActive(false);

        OyunYoneticisi.GetComponent<JoystickPanelKod>().YerCekimiKontrol = false;
        OyunYoneticisi.GetComponent<JoystickPanelKod>().OnMouseDown();

        Player.GetComponent<TrailRenderer>().enabled = true;
    }

    public void OyundanAnaMenuyeDonButton()
    {
        if (PlayerPrefs.GetInt("OynamaSayisi") % 5 == 0)
        {
            ReklamScriptAdmob.InsterstitialGoster();
            PlayerPrefs.SetInt("OynamaSayisi", 0);
        }

        // Reloading the scene rebuilds its objects and runs Start again, which restores the panels
        // and the time scale.
        SceneManager.LoadScene("BloopBloop");
    }

    public void AlisVerisButton()
    {
        AlisVerisPanel.SetActive(true);
        MenuPanel.SetActive(false);
    }

    public void AlisVeristenAnaMenuyeDon()
    {
        MenuPanel.SetActive(true);
        AlisVerisPanel.SetActive(false);
    }

    public void BilgiButton()
    {
        BilgiPanel.SetActive(true);
        VersiyonText.text = "Build Version = " + Application.version;
    }

    public void BilgidenAnaMenuyeDon()
    {
        BilgiPanel.SetActive(false);
    }

    public void SesAcikKapali()
    {
        // Flips the flag between 1 (muted, sound-off icon) and 0 (sounds play, sound-on icon). Any
        // other stored value is left unchanged.
        if(PlayerPrefs.GetInt("SesAcikmi") == 1)
        {
            PlayerPrefs.SetInt("SesAcikmi", 0);
            SesKontrol.GetComponent<Image>().sprite = Resources.Load<Sprite>("ikonlar/menu-sound-on");
            Debug.Log("Ses Açık");
        }
        else if(PlayerPrefs.GetInt("SesAcikmi") == 0)
        {
            PlayerPrefs.SetInt("SesAcikmi", 1);
            SesKontrol.GetComponent<Image>().sprite = Resources.Load<Sprite>("ikonlar/menu-sound-off");
            Debug.Log("Ses Kapalı");
        }
    }

    public void MenuSesCal()
    {
        // The click sound plays only while the flag is 0.
        if (PlayerPrefs.GetInt("SesAcikmi") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(MenuSes);
        }
    }

    public void OyunuSifirla()
    {
        // Wipes every saved value, including best score, total points, the chosen skin and the
        // sound flag; the level count is stored again, as Start does.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("MaksimumBolum", MaksimumBolum);
    }

    public void OyundanCik()
    {
        Application.Quit();
    }

}
