/*
 * Tracks one run of the player. Update shows the level label, the total points and a score that
 * grows while the player is below y = 0. Trigger contacts drive everything else by tag. Passing a
 * gate advances Bolum, slides the window of active level containers, records a second-chance
 * checkpoint and cycles the sky colour. Hitting an obstacle ends the run and freezes time, points
 * add to a saved total, and the finish trigger stops the player. OyunYoneticisiKod resets the
 * public fields between runs and reads the checkpoint. Best scores are saved to PlayerPrefs and
 * reported to the platform leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerKod : MonoBehaviour {

    GameObject Player;
    Rigidbody2D PlayerRigidbody2D;

    public GameObject OyunPanel;
    public GameObject OyunBittiPanel;
    public GameObject BolumTamamlandiPanel;
    public GameObject JoystickPanel;

    public GameObject Kamera;
    public GameObject DenizOn;

    public Material Gokyuzu;

    public Text BolumAdi;
    public float Skor;
    public bool GecenSureKontrol;
    public GameObject Bolumler;
    public Text BolumSkoru;
    public Text ToplamPuan;
    public Text OyunBittiSkoru;
    public Text BolumTamamlandiSkoru;
    public GameObject SkorImg;
    public GameObject PuanImg;
    public GameObject EnIyiSkorImg;

    /// <summary>
    /// Checkpoint written at each gate: its height, the score at that moment and the level number.
    /// A second-chance run restarts from these.
    /// </summary>
    public float IkinciSansBaslamaNoktasi;
    public float IkinciSansSkor;
    public float IkinciSansBolumNo;

    /// <summary>
    /// YanmaSayisi counts game overs and also picks the second-chance button sprite. Reaching
    /// MaksimumYanmaSayisi disables the button.
    /// </summary>
    public int MaksimumYanmaSayisi;
    public int YanmaSayisi;

    public GameObject IkinciSansOynaButton;

    public AudioClip HataSes;
    public AudioClip PuanToplaSes;
    public AudioClip BloopSes;

    public float GecenSure;

    public Color[] Renkler;
    public int RenkSirasi;

    public int Bolum = 1;

    /// <summary>
    /// SkorKontrol gates score updates. OyunBittiKontrol lets only the first obstacle hit of a run
    /// end it. OyunYoneticisiKod sets both back to true.
    /// </summary>
    public bool SkorKontrol = true;
    public bool OyunBittiKontrol = true;

    private string SkorBoardId = "YOUR_LEADERBOARD_ID";

    void Start()
    {
        Gokyuzu.SetColor("_Color", Renkler[RenkSirasi]);

        Player = GameObject.FindWithTag("Player");
        PlayerRigidbody2D = Player.GetComponent<Rigidbody2D>();

        Debug.Log("Oyun Başında En İyi Bölüm Skoru = " + PlayerPrefs.GetFloat("EnIyiSkor"));
    }

    void Update()
    {
        BolumAdi.text = Bolum + " / " + PlayerPrefs.GetInt("MaksimumBolum");

        ToplamPuan.text = PlayerPrefs.GetInt("ToplamPuan").ToString("0");

        if (SkorKontrol == true)
        {
            // Above y = 0 the label shows 0 and Skor is left unchanged. Only below it do the timer
            // run and the score grow.
            if (Player.transform.position.y > 0)
            {
                BolumSkoru.text = "0";
            }
            else
            {
                if (GecenSureKontrol == true)
                {
                    GecenSure = GecenSure + Time.deltaTime;
                }

                // Position and velocity are both negative while falling below 0, so the added
                // amount is positive. Example: y = -20, GecenSure = 4 and velocity -10 add (-20 /
                // 4) / 1000 * -50 = 0.25 per frame.
                Skor = Skor + (Player.transform.position.y / GecenSure) / 1000 * (GetComponent<Rigidbody2D>().velocity.y * 5);
                BolumSkoru.text = Skor.ToString("0");
            }
        }

    }

    void OnTriggerEnter2D(Collider2D col2D)
    {
        if(col2D.tag == "BolumGecisTag")
        {
            // Example with MaksimumBolum 10: reaching Bolum 2 shows children 2 and 3, and Bolum 3
            // hides 0 and 1 and shows 3 and 4. This keeps children Bolum-1 to Bolum+1 active. From
            // Bolum 10 on, nothing changes. GetChild(Bolum + 1) needs at least MaksimumBolum + 1
            // children.
            Bolum++;
            Debug.Log("Bolum Geçildi! Bolum = " + Bolum);

            if (Bolum <= 2)
            {
                Bolumler.transform.GetChild(Bolum).gameObject.SetActive(true);
                Bolumler.transform.GetChild(Bolum + 1).gameObject.SetActive(true);
            }
            else if (Bolum > 2 && Bolum < PlayerPrefs.GetInt("MaksimumBolum"))
            {
                Bolumler.transform.GetChild(Bolum - 3).gameObject.SetActive(false);
                Bolumler.transform.GetChild(Bolum - 2).gameObject.SetActive(false);

                Bolumler.transform.GetChild(Bolum).gameObject.SetActive(true);
                Bolumler.transform.GetChild(Bolum + 1).gameObject.SetActive(true);
            }

            IkinciSansBaslamaNoktasi = col2D.gameObject.transform.position.y;
            IkinciSansSkor = Skor;
            Debug.Log("İkinci Sans Baslama Noktasi = " + IkinciSansBaslamaNoktasi);
            Debug.Log("İkinci Sans Skor = " + IkinciSansSkor);
            IkinciSansBolumNo = Bolum;

            // Disabling the gate's collider stops it from counting twice in one run.
            col2D.GetComponent<BoxCollider2D>().enabled = false;
            // The colour index advances once per gate and wraps to 0 after the last entry; with 3
            // colours it runs 0, 1, 2, 0.
            if (RenkSirasi < Renkler.Length - 1)
            {
                Debug.Log("RenkSirasi = " + RenkSirasi + " Renk Uzunlugu = " + (Renkler.Length - 1));
                RenkSirasi++;
                Gokyuzu.SetColor("_Color", Renkler[RenkSirasi]);
                Debug.Log("RenkSirasi = " + RenkSirasi + " Renk Uzunlugu = " + (Renkler.Length - 1));
            }else if(RenkSirasi == Renkler.Length - 1)
            {
                Debug.Log("RenkSirasi = " + RenkSirasi + " Renk Uzunlugu = " + (Renkler.Length - 1));
                RenkSirasi = 0;
                Gokyuzu.SetColor("_Color", Renkler[RenkSirasi]);
                Debug.Log("RenkSirasi = " + RenkSirasi + " Renk Uzunlugu = " + (Renkler.Length - 1));
            }

        }

        if (OyunBittiKontrol == true)
        {
            if (col2D.tag == "EngelTag")
            {
                if (PlayerPrefs.GetInt("SesAcikmi") == 0)
                {
                    GetComponent<AudioSource>().PlayOneShot(HataSes);
                }

                Debug.Log("Oyun Bitti");
                OyunBittiKontrol = false;

                // Example with MaksimumYanmaSayisi 2: the first crash sets 1 and the second sets
                // 2. The third resets the count to 0 and disables the second-chance button. The
                // sprite name carries the new count.
                if (YanmaSayisi == MaksimumYanmaSayisi)
                {
                    YanmaSayisi = 0;
                    IkinciSansOynaButton.GetComponent<Button>().enabled = false;
                    IkinciSansOynaButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("ikonlar/gameover-play-ad-" + YanmaSayisi);
                }
                else
                {
                    YanmaSayisi++;
                    IkinciSansOynaButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("ikonlar/gameover-play-ad-" + YanmaSayisi);
                }

                Debug.Log("Yanma Sayisi = " + YanmaSayisi + " Maksimum Yanma Sayısı = " + MaksimumYanmaSayisi);

                OyunBittiPanel.gameObject.SetActive(true);
                OyunPanel.gameObject.SetActive(false);
                BolumTamamlandiPanel.gameObject.SetActive(false);
                JoystickPanel.gameObject.SetActive(false);

                // Renaming the hit obstacle keeps it out of the tag search, so it stays visible
                // while every other obstacle is hidden. Its tag is restored right after.
                col2D.gameObject.tag = "DegdigimTag";
                GameObject[] Engeller = GameObject.FindGameObjectsWithTag("EngelTag");
                foreach (GameObject Engel in Engeller)
                {
                    Engel.GetComponent<Renderer>().enabled = false;
                }
                col2D.gameObject.tag = "EngelTag";

                PlayerRigidbody2D.velocity = new Vector2(0f, 0f);

                // Physics and deltaTime stay frozen until OyunYoneticisiKod sets the scale back to
                // 1.
                Time.timeScale = 0f;

                SkorKontrol = false;

                OyunBittiSkoru.text = Skor.ToString("0");

                // Counts toward the every-fifth interstitial shown by OyunYoneticisiKod.
                PlayerPrefs.SetInt("OynamaSayisi", PlayerPrefs.GetInt("OynamaSayisi") + 1);

                Debug.Log("Reklam Gösterimi için Oynama Sayısı = " + PlayerPrefs.GetInt("OynamaSayisi") + " / 5");

                // A beaten best score is saved, swaps the score icon for the best-score icon and
                // is reported to the leaderboard.
                if (Skor > PlayerPrefs.GetFloat("EnIyiSkor"))
                {
                    SkorImg.gameObject.SetActive(false);
                    EnIyiSkorImg.gameObject.SetActive(true);
                    PlayerPrefs.SetFloat("EnIyiSkor", Skor);
                    Debug.Log("En Iyi Skor = " + PlayerPrefs.GetFloat("EnIyiSkor"));
                    SkorYolla();
                }
            }
        }

        if(col2D.tag == "KameraDurTag")
        {
            Debug.Log("Kamere Durdu!");
            // Stops the camera from following; a fresh start turns the script back on.
            Kamera.GetComponent<KameraKontrolKod>().enabled = false;
            ReklamScriptAdmob.BannerGizle();
        }

        if(col2D.tag == "PuanTag")
        {
            if (PlayerPrefs.GetInt("SesAcikmi") == 0)
            {
                GetComponent<AudioSource>().PlayOneShot(PuanToplaSes);
            }

            // Only the renderer is hidden. The total is saved at once, so collected points persist
            // even if the run ends.
            col2D.GetComponent<Renderer>().enabled = false;
            PuanImg.GetComponent<Animator>().SetTrigger("PuanAldin");
            PlayerPrefs.SetInt("ToplamPuan", PlayerPrefs.GetInt("ToplamPuan") + 1);
            ToplamPuan.text = PlayerPrefs.GetInt("ToplamPuan").ToString("0");
            Debug.Log("Toplam Puan = " + PlayerPrefs.GetInt("ToplamPuan"));
        }

        if(col2D.tag == "BolumBittiTag")
        {
            Debug.Log("Bolum Tamamlandi!");

            // The trail and further scoring stop. Zero velocity here and zero gravity scale at the
            // end leave the player in place. Time is not frozen in this case.
            Player.GetComponent<TrailRenderer>().enabled = false;
            DenizOn.GetComponent<SuDamlasiKod>().SuDamlasiKontrol = true;

            if (PlayerPrefs.GetInt("SesAcikmi") == 0)
            {
                GetComponent<AudioSource>().PlayOneShot(BloopSes);
            }

            BolumTamamlandiPanel.gameObject.SetActive(true);
            OyunBittiPanel.gameObject.SetActive(false);
            OyunPanel.gameObject.SetActive(false);
            JoystickPanel.gameObject.SetActive(false);

            PlayerRigidbody2D.velocity = new Vector2(0f, 0f);

            SkorKontrol = false;

            BolumTamamlandiSkoru.text = Skor.ToString("0");

            GameObject[] Engeller = GameObject.FindGameObjectsWithTag("EngelTag");
            foreach (GameObject Engel in Engeller)
            {
                Engel.GetComponent<Renderer>().enabled = false;
            }
            // The finish trigger keeps its own tag, so a later run completes the level again.
            col2D.gameObject.tag = "BolumBittiTag";

            if (Skor > PlayerPrefs.GetFloat("EnIyiSkor"))
            {
                SkorImg.gameObject.SetActive(false);
                EnIyiSkorImg.gameObject.SetActive(true);
                PlayerPrefs.SetFloat("EnIyiSkor", Skor);
                Debug.Log("En Iyi Skor = " + PlayerPrefs.GetFloat("EnIyiSkor"));
                SkorYolla();
            }

            PlayerRigidbody2D.gravityScale = 0f;
        }

    }

    public void BolumlerKapat()
    {
        // Hides containers 2 up to MaksimumBolum - 1, leaving 0 and 1 as they are for a run that
        // starts at level 1.
        for(int i = 2; i < PlayerPrefs.GetInt("MaksimumBolum"); i++)
        {
            Bolumler.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void BolumlerAc()
    {
        // Shows containers 0 to Bolum - 1, the levels reached in the last run, so their tagged
        // objects can be found and reset.
        for(int i = 0; i < Bolum; i++)
        {
            Bolumler.transform.GetChild(i).gameObject.SetActive(true);
        }
    }

    public void SkorYolla()
    {
        // Convert.ToInt64 rounds the float to the nearest whole number (123.6 becomes 124),
        // because ReportScore takes a long. The callback ignores whether the report succeeded.
        long skor = System.Convert.ToInt64(PlayerPrefs.GetFloat("EnIyiSkor"));

        Social.ReportScore(skor,
            SkorBoardId,
            (bool success) =>
            {
            });

        Debug.Log("Gooogle Play En İyi Skor (Long) = " + skor + " - Gooogle Play LB Id = " + SkorBoardId);
    }

}
