// Stand-in for the asset-store plug-in "UHT HUD Text" (bl_HUDText, as the project had modified it): nothing is drawn;
// each text it would show over the gauge is recorded.
using System.Collections.Generic;
using UnityEngine;

public class bl_HUDText
{
    public readonly List<string> Shown = new List<string>();

    public void NewTextPlusGauge(string text, Transform from, Transform to, Color color, float size, float speed)
    {
        Shown.Add(text);
    }
}
