// Stand-in for the Unity engine's ParticleSystem (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public class ParticleSystem : Component {
    }
}
