// Stand-in for the Mesh Exploder asset: Explode breaks the object's look into a fragments object
// at its place, holding the pieces' mesh in a MeshFilter and DestroyOnFadeCompletion; the pieces
// fade, and after fadeWaitTime + fadeTime the fragments object is sent FadeCompleted. The pieces'
// flight and the fade's look are the renderer's part.
using UnityEngine;

public class MeshExploder : MonoBehaviour
{
    public enum ExplosionType { Visual }

    public ExplosionType type = ExplosionType.Visual;
    public bool useGravity = true;
    public float minSpeed = 1f, maxSpeed = 5f, minRotationSpeed, maxRotationSpeed, fadeTime = 1f, fadeWaitTime;

    public void Explode()
    {
        GameObject pieces = new GameObject(name + " Fragments");
        pieces.transform.position = transform.position;
        pieces.AddComponent<MeshFilter>().sharedMesh = new Mesh();
        pieces.AddComponent<DestroyOnFadeCompletion>();
        pieces.AddComponent<Fade>().Invoke("FadeEnd", fadeWaitTime + fadeTime);
    }
}

/// <summary>The fragments' fade: at its end the fragments object is sent FadeCompleted.</summary>
public class Fade : MonoBehaviour
{
    void FadeEnd() => SendMessage("FadeCompleted");
}
