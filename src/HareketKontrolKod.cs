using UnityEngine;

/// <summary>
/// Movement script on the player, switched off by OyunYoneticisiKod when play starts from the menu.
/// </summary>
public class HareketKontrolKod : MonoBehaviour {

}
