// Stand-in for UnityEngine.Texture2D (Unity engine). Nothing is rendered: the screenshot is blank, and EncodeToPNG
// gives no bytes.
namespace UnityEngine
{
    public class Texture2D : Object
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            return new byte[0];
        }
    }
}
