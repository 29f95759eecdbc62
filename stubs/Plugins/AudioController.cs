// Stand-in for the asset-store plug-in "Audio Toolkit" (ClockStone AudioController): there is no sound; what would be
// played, the music and the category volumes are recorded.
using System.Collections.Generic;

public class AudioController
{
    // The category that PlayMusic plays in.
    public const string MusicCategory = "Music";
    public static readonly List<string> Played = new List<string>();
    public static readonly Dictionary<string, float> CategoryVolumes = new Dictionary<string, float>();
    public static string Music;

    public static AudioObject Play(string audioID)
    {
        Played.Add(audioID);
        return new AudioObject();
    }

    public static AudioObject PlayMusic(string audioID)
    {
        Music = audioID;
        return new AudioObject();
    }

    public static void StopCategory(string categoryName, float fadeOut = 0)
    {
        if (categoryName == MusicCategory) Music = null;
    }

    public static void SetCategoryVolume(string name, float volume)
    {
        CategoryVolumes[name] = volume;
    }
}
