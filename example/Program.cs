// The start: builds the scene with the course of the first argument, then plays the typed commands, one a line.
using System;
using System.Reflection;
using UnityEngine;

if (args.Length > 0) Sahne.Parkur = args[0];
bool bitti = false;
// Application.Quit raises quitting, so a quit command ends the loop before another line is read.
Application.quitting += () => bitti = true;
Sahne.Yukle();
Console.WriteLine(Sahne.Durum());

string satir;
// The loop ends when input runs out and ReadLine returns null, or once the game has quit.
while (!bitti && (satir = Console.ReadLine()) != null)
{
    var parcalar = satir.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (parcalar.Length == 0) continue;
    // DeclaredOnly limits commands to public instance methods declared on OyunYoneticisiKod
    // itself, so inherited members such as GetComponent cannot be typed as commands.
    var dugme = typeof(OyunYoneticisiKod).GetMethod(parcalar[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
    if (parcalar[0] == "dokun")
        Sahne.Yonetici.OyunYoneticisi.GetComponent<JoystickPanelKod>().OnMouseDown();
    else if (parcalar[0] == "kare" && parcalar.Length == 2 && int.TryParse(parcalar[1], out int kareler))
        for (int i = 0; i < kareler; i++) Sahne.Kare();
    else if (dugme != null && parcalar.Length == 1)
        dugme.Invoke(Sahne.Yonetici, null);
    else
    {
        Console.WriteLine("Bilinmeyen komut: " + satir);
        continue;
    }
    Console.WriteLine(Sahne.Durum());
}
