using UnityEngine;

/// <summary>
/// A vehicle on the road: traffic, or the police boss with its health.
/// </summary>
public class OpponentKinematics : MonoBehaviour
{
    public float HealthPoint;

    void OnOpponentDestroyed()
    {
        Destroy(gameObject);
    }

    void ActivateBossBigBang()
    {
        Destroy(gameObject);
    }
}
