using UnityEngine;

/// <summary>
/// Holds a slider reference only; no logic.
/// </summary>
public class Health : MonoBehaviour
{
    public GameObject slide;

    // Use this for initialization
    void Start()
    {

    }
}
