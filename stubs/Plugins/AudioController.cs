// Stand-in for the asset-store plug-in "Audio Toolkit" (ClockStone AudioController): there is no sound; the music
// and the category volumes are recorded.
using System.Collections.Generic;

public class AudioController
{
    public static readonly Dictionary<string, float> CategoryVolumes = new Dictionary<string, float>();
    public static string Music;

    public static AudioObject Play(string audioID)
    {
        return new AudioObject();
    }

    public static AudioObject PlayMusic(string audioID)
    {
        Music = audioID;
        return new AudioObject();
    }

    /// <summary>
    /// Only Music is cleared here and fadeOut is ignored, unlike the plug-in, which stops any named
    /// category.
    /// </summary>
    public static void StopCategory(string categoryName, float fadeOut = 0)
    {
        if (categoryName == "Music") Music = null;
    }

    public static void SetCategoryVolume(string name, float volume)
    {
        CategoryVolumes[name] = volume;
    }
}
