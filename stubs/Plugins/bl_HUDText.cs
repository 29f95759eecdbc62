// Stand-in for the asset-store plug-in "UHT HUD Text" (bl_HUDText, as the project had modified it): nothing is drawn.
using UnityEngine;

public class bl_HUDText
{
    public void NewTextPlusGauge(string text, Transform from, Transform to, Color color, float size, float speed)
    {
    }
}
