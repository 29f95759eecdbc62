// Stand-in for the "UHT HUD Text" plug-in's bl_UHTUtils: hands out the one HUD text of the game.
public class bl_UHTUtils
{
    static bl_HUDText hud = new bl_HUDText();

    public static bl_HUDText GetHUDText { get { return hud; } }
}
