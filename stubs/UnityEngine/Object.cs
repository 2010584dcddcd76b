// Stand-in for the Unity engine (UnityEngine.Object): not the engine, a plain replacement for a console host.
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }
}
