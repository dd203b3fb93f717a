/*
 * Checks the rules the jobs depend on by driving whole runs: a best score that is only equalled,
 * the limit on second chances, restarting after a finish, levels and sky colours wrapping round,
 * muted sound, an interstitial at five plays, and the defaults when nothing is saved.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class Kurallar : OyunTesti
{
    [Fact]
    public void EsitlenenEnIyiSkorKaydedilmez()
    {
        Oyna("EBES", 95);
        float enIyi = PlayerPrefs.GetFloat("EnIyiSkor");
        // -1 marks that no score was reported, since Social.ReportScore overwrites SonSkor.
        Social.SonSkor = -1;
        Oyna("EBES", 95);

        // The same course gives the same score, equal to the saved best, and it is expected not to
        // be reported.
        Assert.Equal(enIyi, O.Skor);
        Assert.Equal(-1, Social.SonSkor);
        Assert.False(O.EnIyiSkorImg.activeSelf);
    }

    [Fact]
    public void YanmaSiniriIkinciSansiKapatir()
    {
        // "BES" puts B1 in level 0, and E2 and S3 in level 1; each run of 150 frames ends at E2,
        // at -20.
        Oyna("BES", 0);
        for (int yanma = 1; yanma <= O.MaksimumYanmaSayisi; yanma++)
        {
            Kare(150);
            Assert.Equal(yanma, O.YanmaSayisi);
            Y.OyunIciİkinciSansOyunaBasla();
        }
        Kare(150);

        // After MaksimumYanmaSayisi burns (3), the next one resets the count to 0 and disables the
        // button.
        Assert.Equal(0, O.YanmaSayisi);
        Assert.False(O.IkinciSansOynaButton.GetComponent<Button>().enabled);
        Assert.Equal("gameover-play-ad-0", Gorsel(O.IkinciSansOynaButton));

        // A full restart gives the second chance back.
        Y.OyunIciOyunaBasla();
        Kare(150);
        Assert.Equal(1, O.YanmaSayisi);
        Assert.True(O.IkinciSansOynaButton.GetComponent<Button>().enabled);
    }

    [Fact]
    public void BitistenYenidenBaslayincaYineDuser()
    {
        Oyna("PBPBPKS", 200);
        Y.OyunIciOyunaBasla();

        Assert.False(Y.BolumTamamlandiPanel.activeSelf);
        Assert.True(Y.Player.GetComponent<TrailRenderer>().enabled);
        Kare(5);
        Assert.True(P.position.y < 5.7f);
        Assert.Equal(P.position.y - 3, Y.Kamera.transform.position.y, 3);
        // The same finish completes the level again.
        Kare(200);
        Assert.True(Y.BolumTamamlandiPanel.activeSelf && !Y.OyunBittiPanel.activeSelf);
    }

    [Fact]
    public void GokyuzuBasaDonerGeridekiBolumlerKapanir()
    {
        // "BBBS" has MaksimumBolum 4, so Sahne makes five containers and index 4 exists; with
        // three colours, level 4 wraps back to the first.
        Oyna("BBBS", 140);
        Assert.Equal(4, O.Bolum);
        Assert.Equal(O.Renkler[0], O.Gokyuzu.GetColor("_Color"));
        Assert.False(BolumAcik(0) || BolumAcik(1));
        Assert.True(BolumAcik(4));
    }

    [Fact]
    public void SesKapaliykenOyunSesCalmaz()
    {
        // SesAcikmi 1 mutes the sound.
        PlayerPrefs.SetInt("SesAcikmi", 1);
        Oyna("PES", 120);
        Y.OyunIciİkinciSansOyunaBasla();
        Y.OyunIciOyunaBasla();

        // The full restart clears the burn, while the point collected stays saved.
        Assert.True(O.YanmaSayisi == 0 && PlayerPrefs.GetInt("ToplamPuan") == 1);
        Assert.Empty(Calinanlar(Y.Player));
        Assert.Empty(Calinanlar(Y.OyunYoneticisi));
    }

    [Fact]
    public void BesinKatindaInterstitialGosterilir()
    {
        int interstitial = ReklamScriptAdmob.InterstitialSayisi;
        // Five plays are expected to trigger an interstitial and reset the count.
        PlayerPrefs.SetInt("OynamaSayisi", 5);
        Y.OyunIciOyunaBasla();

        Assert.Equal(interstitial + 1, ReklamScriptAdmob.InterstitialSayisi);
        Assert.Equal(0, PlayerPrefs.GetInt("OynamaSayisi"));
    }

    [Fact]
    public void SecilmeyenKaplamaSahnedekiKalir()
    {
        // With nothing saved, the scene's own "Player" material and mesh names are expected to
        // stay.
        Assert.Equal("Player", Y.Player.GetComponent<MeshRenderer>().material.name);
        Assert.Equal("Player", Y.Player.GetComponent<MeshFilter>().mesh.name);
        Assert.Equal("menu-sound-on", Gorsel(Y.SesKontrol));
    }
}
