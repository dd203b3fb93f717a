// The host's part, which the Unity editor and engine do in the game: builds the scene "BloopBloop" with the
// inspector's wiring and values, starts it and runs its frames.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// All state is static and is rebuilt by Yukle; the objects live in GameObject.Sahne, and Yonetici
/// points at the manager of the latest build.
/// </summary>
public static class Sahne
{
    // What lies on the fall line, one letter a step down; the default has no obstacle.
    public static string Parkur = "PBPBPKS";
    /// <summary>
    /// Spacing between fall-line items: letter i sits at y -(i+1)*10, so in "PBS" P is at -10, B at
    /// -20 and S at -30.
    /// </summary>
    const float Adim = 10;
    public static OyunYoneticisiKod Yonetici;

    static Sahne()
    {
        // The static constructor runs before Program first touches Sahne, so the hook is set
        // before any LoadScene; LoadScene empties the scene and this rebuilds it from the current
        // Parkur, whatever name is passed.
        SceneManager.SahneKur = ad => Yukle();
    }

    public static void Yukle()
    {
        // Inactive objects stay listed, but FindObjectsOfType and FindGameObjectsWithTag skip them
        // until they are set active.
        GameObject Nesne(string ad, bool acik = true) { var nesne = new GameObject(ad); nesne.SetActive(acik); return nesne; }
        Text Yazi(string ad) => Nesne(ad).AddComponent<Text>();
        AudioClip Ses(string ad) => new AudioClip { name = ad };

        var player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(5, 5.7f, 75);
        // Gravity 0 holds the player at 5.7 through Kare until JoystickPanelKod.OnMouseDown sets
        // it to YerCekimi, which is 1 here.
        player.AddComponent<Rigidbody2D>().gravityScale = 0;
        player.AddComponent<MeshRenderer>().material = new Material { name = "Player" };
        player.AddComponent<MeshFilter>().mesh = new Mesh { name = "Player" };
        player.AddComponent<AudioSource>();
        player.AddComponent<TrailRenderer>();
        var oyuncu = player.AddComponent<PlayerKod>();
        var hareket = player.AddComponent<PlayerHareketKontrolKod>();
        hareket.Dondurme = true;
        hareket.XRotMaks = hareket.YRotMaks = 360;
        hareket.ZRotMaks = 30;
        hareket.ZRotMin = 10;
        player.AddComponent<HareketKontrolKod>();

        var oyunYoneticisi = new GameObject("OyunYoneticisi");
        var yonetici = Yonetici = oyunYoneticisi.AddComponent<OyunYoneticisiKod>();
        var joystick = oyunYoneticisi.AddComponent<JoystickPanelKod>();
        joystick.Player = player;
        joystick.YerCekimi = 1;
        oyunYoneticisi.AddComponent<AudioSource>();

        var kamera = new GameObject("Main Camera");
        // The camera starts 3 below the player (2.7 against 5.7); KameraKontrolKod.Start records
        // that offset and its Update keeps it.
        kamera.transform.position = new Vector3(5, 2.7f, 60);
        kamera.AddComponent<KameraKontrolKod>().Player = player;
        var denizOn = new GameObject("DenizOn");
        denizOn.AddComponent<SuDamlasiKod>().SuDamlasi = Nesne("SuDamlasi", false);

        yonetici.MenuPanel = Nesne("MenuPanel");
        yonetici.BilgiPanel = Nesne("BilgiPanel", false);
        yonetici.AlisVerisPanel = Nesne("AlisVerisPanel", false);
        // Each panel is one object shared by the manager and the player script, so a change made
        // through either is seen by both.
        yonetici.OyunPanel = oyuncu.OyunPanel = Nesne("OyunPanel", false);
        yonetici.OyunBittiPanel = oyuncu.OyunBittiPanel = Nesne("OyunBittiPanel", false);
        yonetici.BolumTamamlandiPanel = oyuncu.BolumTamamlandiPanel = Nesne("BolumTamamlandiPanel", false);
        yonetici.JoystickPanel = oyuncu.JoystickPanel = Nesne("JoystickPanel", false);
        yonetici.Player = player;
        yonetici.OyunYoneticisi = oyunYoneticisi;
        yonetici.Kamera = oyuncu.Kamera = kamera;
        yonetici.SesKontrol = Nesne("SesKontrol");
        yonetici.SesKontrol.AddComponent<Image>();
        yonetici.MPEnIyiSkor = Yazi("MPEnIyiSkor");
        yonetici.APEnIyiSkor = Yazi("APEnIyiSkor");
        yonetici.APToplamPuan = Yazi("APToplamPuan");
        yonetici.VersiyonText = Yazi("VersiyonText");
        // One level per B plus the last one: "PBPBPKS" has two B's, so MaksimumBolum is 3.
        yonetici.MaksimumBolum = Parkur.Count(harf => harf == 'B') + 1;
        yonetici.MenuSes = Ses("MenuSes");
        yonetici.OyunaBaslaSes = Ses("OyunaBaslaSes");

        oyuncu.DenizOn = denizOn;
        oyuncu.Gokyuzu = new Material { name = "Gokyuzu" };
        oyuncu.Renkler = new[] { new Color(0.5f, 0.8f, 1), new Color(0.2f, 0.5f, 0.9f), new Color(0.1f, 0.2f, 0.5f) };
        oyuncu.BolumAdi = Yazi("BolumAdi");
        oyuncu.BolumSkoru = Yazi("BolumSkoru");
        oyuncu.ToplamPuan = Yazi("ToplamPuan");
        oyuncu.OyunBittiSkoru = Yazi("OyunBittiSkoru");
        oyuncu.BolumTamamlandiSkoru = Yazi("BolumTamamlandiSkoru");
        oyuncu.GecenSureKontrol = true;
        oyuncu.SkorImg = Nesne("SkorImg");
        oyuncu.PuanImg = Nesne("PuanImg");
        oyuncu.PuanImg.AddComponent<Animator>();
        oyuncu.EnIyiSkorImg = Nesne("EnIyiSkorImg", false);
        oyuncu.MaksimumYanmaSayisi = 3;
        oyuncu.IkinciSansOynaButton = Nesne("IkinciSansOynaButton");
        oyuncu.IkinciSansOynaButton.AddComponent<Button>();
        oyuncu.IkinciSansOynaButton.AddComponent<Image>();
        oyuncu.HataSes = Ses("HataSes");
        oyuncu.PuanToplaSes = Ses("PuanToplaSes");
        oyuncu.BloopSes = Ses("BloopSes");

        // The first two levels are active, as BolumlerKapat leaves them; each level trigger closes its level.
        oyuncu.Bolumler = Nesne("Bolumler");
        // There are MaksimumBolum + 1 containers, and at least 4, so the index bolum, which
        // reaches the B count (MaksimumBolum - 1), always has a container; the default course gets
        // 4 and "BBBS" gets 5.
        for (int i = 0; i < Math.Max(yonetici.MaksimumBolum + 1, 4); i++)
            Nesne("Bolum" + (i + 1), i < 2).transform.SetParent(oyuncu.Bolumler.transform);
        for (int i = 0, bolum = 0; i < Parkur.Length; i++)
        {
            var nesne = Nesne(Parkur[i] + "" + (i + 1));
            // The letter's index in "PEBKS" picks the tag: P PuanTag, E EngelTag, B BolumGecisTag,
            // K KameraDurTag, S BolumBittiTag; any other letter gives -1, and the indexer throws
            // IndexOutOfRangeException.
            nesne.tag = "PuanTag EngelTag BolumGecisTag KameraDurTag BolumBittiTag".Split()["PEBKS".IndexOf(Parkur[i])];
            nesne.transform.position = new Vector3(5, -(i + 1) * Adim, 75);
            // A B goes into the level it ends, and only then does bolum move on: "PBPBPKS" puts P1
            // and B2 in level 0, P3 and B4 in level 1, and P5, K6 and S7 in level 2.
            nesne.transform.SetParent(oyuncu.Bolumler.transform.GetChild(bolum));
            nesne.AddComponent<MeshRenderer>();
            nesne.AddComponent<BoxCollider2D>();
            if (Parkur[i] == 'B') bolum++;
        }

        // Start runs after all the wiring, so each Start sees its fields set; scripts on inactive
        // objects get no Start.
        Calistir("Start");
    }

    // One frame: gravity, the triggers the player fell past, then Update.
    public static void Kare()
    {
        // A fixed 0.02 s step is scaled by timeScale, so at timeScale 0 deltaTime is 0 and nothing
        // moves.
        Time.deltaTime = 0.02f * Time.timeScale;
        var player = Yonetici.Player;
        float once = player.transform.position.y;
        foreach (var govde in UnityEngine.Object.FindObjectsOfType<Rigidbody2D>())
        {
            // At gravityScale 1 the velocity drops 0.1962 each frame, so after n frames the fall
            // is 0.003924 * n(n+1)/2; ten frames give about 0.22.
            govde.velocity.y -= 9.81f * govde.gravityScale * Time.deltaTime;
            govde.transform.position.y += govde.velocity.y * Time.deltaTime;
        }
        float sonra = player.transform.position.y;
        // A trigger fires once, in the frame whose move spans it: its y lies in [sonra, once).
        // Disabled colliders and objects in inactive levels are skipped.
        foreach (var tetik in UnityEngine.Object.FindObjectsOfType<BoxCollider2D>())
            if (tetik.enabled && tetik.transform.position.y < once && tetik.transform.position.y >= sonra)
                player.SendMessage("OnTriggerEnter2D", tetik);
        // Update runs after movement and triggers, so scripts see this frame's position and
        // trigger effects.
        Calistir("Update");
    }

    static void Calistir(string yontem)
    {
        // The array is taken before any call, so objects added, or a scene emptied, during a call
        // do not change who is called in this pass.
        foreach (var betik in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
            if (betik.enabled)
                betik.GetType().GetMethod(yontem, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(betik, null);
    }

    // The open panels, the level label, score, total points, the player's and the camera's height, timeScale,
    // and the build version while the info panel is open.
    public static string Durum()
    {
        var oyuncu = Yonetici.Player.GetComponent<PlayerKod>();
        var paneller = new[] { Yonetici.MenuPanel, Yonetici.BilgiPanel, Yonetici.AlisVerisPanel, Yonetici.OyunPanel,
            Yonetici.OyunBittiPanel, Yonetici.BolumTamamlandiPanel, Yonetici.JoystickPanel };
        // Panels are picked by activeSelf, not activeInHierarchy, and listed in the array's fixed
        // order.
        return "[" + string.Join(" ", paneller.Where(p => p.activeSelf).Select(p => p.name)) + "] bölüm " + oyuncu.BolumAdi.text
            + " | skor " + oyuncu.BolumSkoru.text + " | puan " + oyuncu.ToplamPuan.text
            + $" | oyuncu y {Yonetici.Player.transform.position.y:0.00} | kamera y {Yonetici.Kamera.transform.position.y:0.00} | timeScale {Time.timeScale}"
            + (Yonetici.BilgiPanel.activeSelf ? " | " + Yonetici.VersiyonText.text : "");
    }
}
