/*
 * Drives the game scene through whole jobs. Each test sets saved values or a course, runs frames
 * or calls a manager button method, then checks panels, texts, PlayerPrefs, the clips each
 * AudioSource logged, and the ReklamScriptAdmob and Social fields. Sahne.Yukle places one item
 * every 10 units down from y -10 and starts a new level after each B, so the frame count decides
 * which items have been passed. PlayerPrefs and the ReklamScriptAdmob and Social fields are
 * static, so tests that check a counter read it first and compare against that value.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the game, started as the job starts.
/// </summary>
public class Isler : OyunTesti
{
    [Fact]
    public void SahneBasiKayitlilariGosterir()
    {
        // Resources.Load names each blank asset after the path's last part, so the expected names
        // equal the saved strings.
        PlayerPrefs.SetString("PlayerMateril", "Kirmizi");
        PlayerPrefs.SetString("PlayerMesh", "Kup");
        PlayerPrefs.SetInt("SesAcikmi", 1);
        // A best score of 41.6 is expected to show as "42", the score rounded by the "0" format.
        PlayerPrefs.SetFloat("EnIyiSkor", 41.6f);
        PlayerPrefs.SetInt("ToplamPuan", 7);
        ReklamScriptAdmob.BannerAcik = ReklamScriptAdmob.InterstitialYuklu = false;
        // Starting at 0 checks that the scene start puts timeScale back to 1.
        Time.timeScale = 0;
        Yukle("PBS");

        // "PBS" has one B, so MaksimumBolum is 2, and that value is expected to be saved.
        Assert.Equal(2, PlayerPrefs.GetInt("MaksimumBolum"));
        Assert.Equal("Kirmizi", Y.Player.GetComponent<MeshRenderer>().material.name);
        Assert.Equal("Kup", Y.Player.GetComponent<MeshFilter>().mesh.name);
        // SesAcikmi 1 is the muted state, which shows the sound-off image.
        Assert.Equal("menu-sound-off", Gorsel(Y.SesKontrol));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(("42", "42", "7"), (Y.MPEnIyiSkor.text, Y.APEnIyiSkor.text, Y.APToplamPuan.text));
        Assert.True(ReklamScriptAdmob.BannerAcik && ReklamScriptAdmob.InterstitialYuklu);
        Assert.Equal(O.Renkler[0], O.Gokyuzu.GetColor("_Color"));
    }

    [Fact]
    public void MenudenBaslayipDokununcaDuser()
    {
        Y.AnaMenuOyunaBasla();
        Assert.True(Y.OyunPanel.activeSelf && Y.JoystickPanel.activeSelf);
        Assert.False(Y.MenuPanel.activeSelf);
        Assert.Equal(1700, P.localScale.x);
        Assert.Equal(180, P.eulerAngles.y);
        Assert.False(Y.Player.GetComponent<PlayerHareketKontrolKod>().enabled);
        Assert.False(Y.Player.GetComponent<HareketKontrolKod>().enabled);
        Assert.Equal(new[] { Y.OyunaBaslaSes }, Calinanlar(Y.OyunYoneticisi));
        // Before the touch gravityScale is 0, so ten frames leave y at exactly 5.7.
        Kare(10);
        Assert.Equal(5.7f, P.position.y);

        var joystick = Y.OyunYoneticisi.GetComponent<JoystickPanelKod>();
        // The touch sets gravityScale to YerCekimi, which is 1, and sets YerCekimiKontrol so that
        // later touches do nothing.
        joystick.OnMouseDown();
        Kare(10);
        // Ten frames at gravityScale 1 fall about 0.22 units, to roughly 5.48.
        Assert.True(P.position.y < 5.7f && joystick.YerCekimiKontrol);
    }

    [Fact]
    public void SifirinAltindaSkorArtar()
    {
        PlayerPrefs.SetInt("ToplamPuan", 4);
        Oyna("PBPBPKS", 50);
        // The score is expected to stay 0 while the player is still above y 0.
        Assert.Equal("0", O.BolumSkoru.text);
        Kare(30);
        Assert.True(P.position.y < 0 && O.Skor > 0);
        Assert.Equal(O.Skor.ToString("0"), O.BolumSkoru.text);
        Assert.Equal("1 / 3", O.BolumAdi.text);
        // The saved 4 is shown unchanged, because no point has been collected yet; the first P
        // lies at y -10.
        Assert.Equal("4", O.ToplamPuan.text);
    }

    [Fact]
    public void BolumGecilir()
    {
        Oyna("PBPBPKS", 120);
        Assert.Equal(2, O.Bolum);
        Assert.Equal("2 / 3", O.BolumAdi.text);
        Assert.True(BolumAcik(2) && BolumAcik(3));
        // The checkpoint is the height of B2, the second letter: -(1+1)*10.
        Assert.Equal(-20, O.IkinciSansBaslamaNoktasi);
        Assert.InRange(O.IkinciSansSkor, 1, O.Skor);
        Assert.Equal(2, O.IkinciSansBolumNo);
        // Parca(0, 1) is B2, the second child of level 0; its collider is expected to be off so
        // Kare cannot fire it again.
        Assert.False(Parca(0, 1).GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(O.Renkler[1], O.Gokyuzu.GetColor("_Color"));
    }

    [Fact]
    public void PuanToplanir()
    {
        Oyna("PBPBPKS", 95);
        Assert.Equal(new[] { O.PuanToplaSes }, Calinanlar(Y.Player));
        // P1 is expected to be hidden once it is collected.
        Assert.False(Parca(0, 0).GetComponent<Renderer>().enabled);
        Assert.Equal(new[] { "PuanAldin" }, O.PuanImg.GetComponent<Animator>().Tetikler);
        Assert.Equal(1, PlayerPrefs.GetInt("ToplamPuan"));
        Assert.Equal("1", O.ToplamPuan.text);
    }

    [Fact]
    public void EngeleCarpincaOyunBiter()
    {
        // "EBES" puts E1 and B2 in level 0, and E3 and S4 in level 1; E1, at -10, is the first
        // item reached.
        Oyna("EBES", 95);
        Assert.True(Y.OyunBittiPanel.activeSelf);
        Assert.False(Y.OyunPanel.activeSelf || Y.JoystickPanel.activeSelf || Y.BolumTamamlandiPanel.activeSelf);
        Assert.Equal(new[] { O.HataSes }, Calinanlar(Y.Player));
        Assert.Equal(1, O.YanmaSayisi);
        Assert.Equal("gameover-play-ad-1", Gorsel(O.IkinciSansOynaButton));
        // The obstacle that was hit stays visible and keeps its tag.
        Assert.True(Parca(0, 0).GetComponent<Renderer>().enabled);
        Assert.Equal("EngelTag", Parca(0, 0).tag);
        Assert.False(Parca(1, 0).GetComponent<Renderer>().enabled);
        // timeScale 0 makes Kare's deltaTime 0, so the ten later frames must leave y unchanged.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("OynamaSayisi"));
        Assert.Equal(O.Skor.ToString("0"), O.OyunBittiSkoru.text);
        Assert.Equal(O.Skor, PlayerPrefs.GetFloat("EnIyiSkor"));
        // Convert.ToInt64 rounds the float score to the nearest whole number, with ties going to
        // even.
        Assert.Equal(Convert.ToInt64(O.Skor), Social.SonSkor);
        Assert.True(O.EnIyiSkorImg.activeSelf);
        float y = P.position.y;
        Kare(10);
        Assert.Equal(y, P.position.y);
    }

    [Fact]
    public void IkinciSansKontrolNoktasindanSurer()
    {
        // "PBEEBKS" puts P1 and B2 in level 0, then E3, E4 and B5 in level 1; the run ends at E3,
        // at -30.
        Oyna("PBEEBKS", 140);
        int odullu = ReklamScriptAdmob.RewardedSayisi;
        Y.OyunIciİkinciSansOyunaBasla();

        Assert.Equal(odullu + 1, ReklamScriptAdmob.RewardedSayisi);
        // The play count that the game over raised to 1 is expected back at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("OynamaSayisi"));
        Assert.True(Y.OyunPanel.activeSelf && Y.JoystickPanel.activeSelf);
        Assert.False(Y.OyunBittiPanel.activeSelf);
        // The player is expected 1.5 above the checkpoint at B2, which is -20.
        Assert.Equal(-18.5f, P.position.y);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(O.IkinciSansSkor, O.Skor);
        Assert.Equal((2, 1), (O.Bolum, O.YanmaSayisi));
        // Parca(1, 1) is E4, the second child of level 1.
        Assert.True(Parca(0, 0).GetComponent<Renderer>().enabled && Parca(1, 1).GetComponent<Renderer>().enabled);
        Assert.True(O.SkorImg.activeSelf && !O.EnIyiSkorImg.activeSelf);
        Assert.Equal(new[] { Y.OyunaBaslaSes, Y.OyunaBaslaSes }, Calinanlar(Y.OyunYoneticisi));
        Kare(5);
        // Falling resumes: five frames take y below the restart height and the score past the
        // saved one.
        Assert.True(P.position.y < -18.5f && O.Skor > O.IkinciSansSkor);
    }

    [Fact]
    public void YenidenBaslamaHerSeyiSifirlar()
    {
        // "PBBEEBS" spreads over four levels: P1 and B2 in level 0, B3 in level 1, E4, E5 and B6
        // in level 2, and S7 in level 3.
        Oyna("PBBEEBS", 160);
        int interstitial = ReklamScriptAdmob.InterstitialSayisi;
        Y.OyunIciOyunaBasla();

        // This restart is expected to show no interstitial.
        Assert.Equal(interstitial, ReklamScriptAdmob.InterstitialSayisi);
        Assert.True(Y.OyunPanel.activeSelf && Y.JoystickPanel.activeSelf);
        Assert.False(Y.OyunBittiPanel.activeSelf);
        Assert.Equal(5.7f, P.position.y);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal((0f, 0f, 1, 0, 0f, 0f, 0), (O.Skor, O.GecenSure, O.Bolum, O.YanmaSayisi, O.IkinciSansBaslamaNoktasi, O.IkinciSansSkor, O.RenkSirasi));
        Assert.True(O.SkorKontrol && O.OyunBittiKontrol);
        Assert.True(O.SkorImg.activeSelf && !O.EnIyiSkorImg.activeSelf);
        Assert.Equal(new[] { Y.OyunaBaslaSes, Y.OyunaBaslaSes }, Calinanlar(Y.OyunYoneticisi));
        // The levels behind, hidden on the way down, are shown again, with what lies in them.
        Assert.True(BolumAcik(0) && !BolumAcik(2));
        Assert.True(Parca(0, 0).GetComponent<Renderer>().enabled && Parca(0, 1).GetComponent<BoxCollider2D>().enabled);
        // Parca(2, 1) is E5, in level 2.
        Assert.True(Parca(2, 1).GetComponent<Renderer>().enabled);
        Assert.Equal(O.Renkler[0], O.Gokyuzu.GetColor("_Color"));
    }

    [Fact]
    public void KameraDurur()
    {
        Oyna("PBPBPKS", 170);
        // While following, the camera keeps its start offset of -3, checked to three decimals.
        Assert.Equal(P.position.y - 3, Y.Kamera.transform.position.y, 3);
        // Fifteen more frames take the player past K6 at -60; from then on the camera height is
        // expected to stay put.
        Kare(15);
        float kamera = Y.Kamera.transform.position.y;
        Kare(5);
        Assert.Equal(kamera, Y.Kamera.transform.position.y);
        Assert.True(P.position.y < kamera);
        Assert.False(ReklamScriptAdmob.BannerAcik);
    }

    [Fact]
    public void BolumBitinceOyuncuDurur()
    {
        Oyna("PBPBPKS", 200);
        Assert.True(Y.BolumTamamlandiPanel.activeSelf);
        Assert.False(Y.OyunPanel.activeSelf || Y.OyunBittiPanel.activeSelf || Y.JoystickPanel.activeSelf);
        Assert.False(Y.Player.GetComponent<TrailRenderer>().enabled);
        Assert.True(O.DenizOn.GetComponent<SuDamlasiKod>().SuDamlasi.activeSelf);
        Assert.Contains(O.BloopSes, Calinanlar(Y.Player));
        Assert.Equal(O.Skor.ToString("0"), O.BolumTamamlandiSkoru.text);
        Assert.Equal(O.Skor, PlayerPrefs.GetFloat("EnIyiSkor"));
        Assert.Equal(Convert.ToInt64(O.Skor), Social.SonSkor);
        (float y, float skor) = (P.position.y, O.Skor);
        Kare(10);
        // With the level finished, ten more frames change neither y nor the score.
        Assert.Equal((y, skor), (P.position.y, O.Skor));
    }

    [Fact]
    public void AnaMenuyeDonulur()
    {
        Oyna("PBPBPKS", 200);
        var eski = Y;
        int interstitial = ReklamScriptAdmob.InterstitialSayisi;
        // Five plays are set by hand, so returning to the menu is expected to show one
        // interstitial and reset the count.
        PlayerPrefs.SetInt("OynamaSayisi", 5);
        Y.OyundanAnaMenuyeDonButton();

        Assert.Equal(interstitial + 1, ReklamScriptAdmob.InterstitialSayisi);
        Assert.Equal(0, PlayerPrefs.GetInt("OynamaSayisi"));
        // A new manager appears only when Sahne.Yukle runs again, which SceneManager.LoadScene
        // triggers.
        Assert.NotSame(eski, Y);
        Assert.True(Y.MenuPanel.activeSelf && !Y.BolumTamamlandiPanel.activeSelf);
        Assert.Equal(5.7f, P.position.y);
    }

    [Fact]
    public void AlisVerisPaneliAcilipKapanir()
    {
        Y.AlisVerisButton();
        Assert.True(Y.AlisVerisPanel.activeSelf && !Y.MenuPanel.activeSelf);
        Y.AlisVeristenAnaMenuyeDon();
        Assert.True(Y.MenuPanel.activeSelf && !Y.AlisVerisPanel.activeSelf);
    }

    [Fact]
    public void BilgiPaneliSurumuGosterir()
    {
        Y.BilgiButton();
        Assert.True(Y.BilgiPanel.activeSelf);
        // Application.version is read from the entry assembly's version.
        Assert.Equal("Build Version = " + Application.version, Y.VersiyonText.text);
        Y.BilgidenAnaMenuyeDon();
        Assert.False(Y.BilgiPanel.activeSelf);
    }

    [Fact]
    public void SesAcilipKapanir()
    {
        // The first toggle sets SesAcikmi to 1, the muted state, so MenuSesCal plays nothing.
        Y.SesAcikKapali();
        Y.MenuSesCal();
        Assert.Equal(1, PlayerPrefs.GetInt("SesAcikmi"));
        Assert.Equal("menu-sound-off", Gorsel(Y.SesKontrol));
        Assert.Empty(Calinanlar(Y.OyunYoneticisi));

        Y.SesAcikKapali();
        Y.MenuSesCal();
        Assert.Equal(0, PlayerPrefs.GetInt("SesAcikmi"));
        Assert.Equal("menu-sound-on", Gorsel(Y.SesKontrol));
        Assert.Equal(new[] { Y.MenuSes }, Calinanlar(Y.OyunYoneticisi));
    }

    [Fact]
    public void KayitlarSifirlanir()
    {
        Oyna("PBPBPKS", 200);
        Y.OyunuSifirla();
        // A MaksimumBolum of 3 is what "PBPBPKS" gives: two B's plus one.
        Assert.Equal((0f, 0, 3), (PlayerPrefs.GetFloat("EnIyiSkor"), PlayerPrefs.GetInt("ToplamPuan"), PlayerPrefs.GetInt("MaksimumBolum")));
    }

    [Fact]
    public void OyundanCikilir()
    {
        bool cikildi = false;
        Action cik = () => cikildi = true;
        Application.quitting += cik;
        Y.OyundanCik();
        // Application.quitting is static, so the handler is removed before the assertion to keep
        // it off later tests.
        Application.quitting -= cik;
        Assert.True(cikildi);
    }

    [Fact]
    public void OyuncuHizlaEgilirSinirdaDoner()
    {
        Y.Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -10);
        // 0.1 * 0.02 * 75 * 10 = 1.5 degrees a frame.
        Kare(10);
        Assert.Equal(15, P.eulerAngles.z, 2);
        Kare(90);
        float z = P.eulerAngles.z;
        Kare(1);
        // After 100 frames the angle is still changing, and it stays below 32, just above the
        // ZRotMaks of 30 that Sahne sets.
        Assert.True(z != P.eulerAngles.z && Math.Max(z, P.eulerAngles.z) < 32);
    }
}
