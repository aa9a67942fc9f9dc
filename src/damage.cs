using UnityEngine;

/// <summary>
/// The boss's target point: shows its hit mark while the boss is being hit.
/// </summary>
public class damage : MonoBehaviour
{
    public GameObject hitMark;

    public void setDamagedFlag(bool flag)
    {
        hitMark.SetActive(flag);
    }
}
