// "Samples": the one host scene for the small scripts that no game scene needs, loaded
// when the host is started with its name (`dotnet run --project host -- Samples`): the camera, a
// cube that explodes when touched (ClickOrTapToExplode, its MeshExploder child), the R key and
// Reload button (ReloadScene) and TTT, whose Save and Load a button would call. test_ParticleCheck
// sits in Town instead, where the hero walks or shoots into it.
using UnityEngine;

namespace GameHost
{
    public static partial class Scenes
    {
        public const string SamplesScene = "Samples";

        static void Samples()
        {
            Make<Camera>("Main Camera", null, "MainCamera").transform.position = new Vector3(0, 0, -10);
            GameObject cube = Obj("Cube");
            cube.AddComponent<BoxCollider>();
            cube.AddComponent<ClickOrTapToExplode>();
            Make<MeshExploder>("CubeMesh", cube);
            Make<ReloadScene>("Reloader");
            Make<TTT>("GameControl").f_health = 100f;
        }

        /// <summary>A trigger that logs what enters it (test_ParticleCheck); it changes nothing else.</summary>
        static void ParticleCheck(Vector3 at)
        {
            GameObject g = Obj("ParticleCheck");
            g.transform.position = at;
            Trigger(g, 2f, 1f);
            g.AddComponent<test_ParticleCheck>();
        }
    }
}
