// Stand-in for the "Audio Toolkit" plug-in's AudioObject: what Play returns.
public class AudioObject
{
}
