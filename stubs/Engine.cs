// Stand-in for the game engine's player loop (not the real engine). Engine.RunFrame is the one public
// member the real engine does not have: the host calls it to play one frame.
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // Plays one frame of deltaTime unscaled seconds: Start, FixedUpdate and the Rigidbody2D step,
        // Update, coroutines, LateUpdate, end-of-frame destroys, then a pending scene load.
        public static void RunFrame(float deltaTime)
        {
            World.frame++;
            Input.BeginFrame();
            Time.Advance(deltaTime);
            World.RunStarts();
            if (Time.deltaTime > 0f)
            {
                World.Broadcast("FixedUpdate");
                Rigidbody2D.Simulate(Time.fixedDeltaTime);
            }
            World.Broadcast("Update");
            World.RunCoroutines();
            World.Broadcast("LateUpdate");
            World.RunDestroys();
            SceneManager.FinishPendingLoad();
        }
    }
}
