// Stand-in for UnityEngine.Renderer (Unity engine): plain state, nothing is drawn.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [NonSerialized] Material ownMaterial;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }

        public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } }
    }
}
