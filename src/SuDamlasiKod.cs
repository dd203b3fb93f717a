using UnityEngine;

/// <summary>
/// Shows the water drop on the sea while SuDamlasiKontrol is set.
/// </summary>
public class SuDamlasiKod : MonoBehaviour {

    public GameObject SuDamlasi;
    public bool SuDamlasiKontrol;

    void Update()
    {
        SuDamlasi.SetActive(SuDamlasiKontrol);
    }

}
