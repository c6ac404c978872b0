// Stand-in for the Mesh Exploder asset: Explode breaks the object's look into a fragments object
// at its place that fades and removes itself after fadeWaitTime + fadeTime; the pieces' flight is
// the renderer's part.
using UnityEngine;

public class MeshExploder : MonoBehaviour
{
    public enum ExplosionType { Visual, Physics }

    public ExplosionType type = ExplosionType.Visual;
    public bool useGravity = true;
    public float minSpeed = 1f, maxSpeed = 5f, minRotationSpeed, maxRotationSpeed, fadeTime = 1f, fadeWaitTime;

    public void Explode()
    {
        GameObject pieces = new GameObject(name + " Fragments");
        pieces.transform.position = transform.position;
        Destroy(pieces, fadeWaitTime + fadeTime);
    }
}
