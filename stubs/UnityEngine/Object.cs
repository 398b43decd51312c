// Stand-in for Unity's UnityEngine.Object, part of the plain stand-in engine that lets the scripts
// run without Unity; it holds only what the scripts, the example and the tests call.
namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Clones a GameObject with its children and components; the clone wakes as a new object.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject;
            GameObject clone = source.Clone(null);
            clone.name = source.name + "(Clone)";
            if (clone.activeSelf)
            {
                clone.Activate(true);
            }
            return clone as T;
        }
    }
}
