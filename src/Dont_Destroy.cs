/*
 * Keeps its GameObject alive when a new scene loads.
 */
using UnityEngine;

public class Dont_Destroy : MonoBehaviour {
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
