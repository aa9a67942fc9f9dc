using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A link from a button to the button that a direction key leads to in one scene.
/// </summary>
[Serializable]
public class _list
{
    public int scene;
    public GameObject button;
}

/// <summary>
/// What a menu button tells the focus frame (Select): where the frame sits on it, where each
/// direction key leads, the level rows, and the button that confirm releases.
/// </summary>
public class ButtonFunction : MonoBehaviour
{
    public float scaleX = 1;
    public float scaleY = 1;
    public float posX;
    public float posY;

    public GameObject[] storyModeLevel = new GameObject[0];
    public GameObject[] endlessModeLevel = new GameObject[0];

    // Links that hold in every scene; the first active button is taken.
    public bool isSingleSceneLeft;
    public bool isSingleSceneRight;
    public bool isSingleSceneUp;
    public bool isSingleSceneDown;
    public GameObject[] LeftArr = new GameObject[0];
    public GameObject[] RightArr = new GameObject[0];
    public GameObject[] UpArr = new GameObject[0];
    public GameObject[] DownArr = new GameObject[0];

    // Otherwise, links by scene number.
    public List<_list> _left_Dict = new List<_list>();
    public List<_list> _right_Dict = new List<_list>();
    public List<_list> _up_Dict = new List<_list>();
    public List<_list> _down_Dict = new List<_list>();

    // The button that the last move of each direction chose.
    public GameObject onLeft;
    public GameObject onRight;
    public GameObject onUp;
    public GameObject onDown;

    public UIButton function;

    /// <summary>
    /// Releases the button one frame after confirm.
    /// </summary>
    public IEnumerator BtnFunction()
    {
        yield return null;
        function.onReleaseEvent(function);
    }
}
