/*
 * Defines two attributes: one stores a transform path string and the other a bind-model name on
 * whatever they mark.
 */
using System;
namespace Game.UI
{
    public class M_TransformPath : Attribute
    {
        public string Path;

        public M_TransformPath(string path)
        {
            Path = path;
        }
    }
    public class M_BindModel : Attribute
    {
        public string Name;

        public M_BindModel(string name)
        {
            Name = name;
        }
    }
}
