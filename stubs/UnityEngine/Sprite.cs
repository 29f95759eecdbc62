// Stand-in for UnityEngine.Sprite (Unity engine): blank art, known by its name.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite() { }

        public Sprite(string name)
        {
            this.name = name;
        }
    }
}
