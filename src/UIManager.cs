using UnityEngine;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// The page shown now.
    /// </summary>
    public GameObject ActivePage;
}
