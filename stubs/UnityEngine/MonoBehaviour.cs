// Stand-in for the Unity engine's MonoBehaviour (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public class MonoBehaviour : Behaviour {
        // Calls the parameterless method methodName after time seconds of game time.
        public void Invoke(string methodName, float time) {
            Engine.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) {
            Engine.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName) {
            Engine.CancelInvoke(this, methodName);
        }

        public static void print(object message) {
            Debug.Log(message);
        }
    }
}
