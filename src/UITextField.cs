/*
 * A component holding one string of text, empty until something sets it.
 */
using UnityEngine;

public class UITextField : MonoBehaviour
{
    public string text = string.Empty;
}
