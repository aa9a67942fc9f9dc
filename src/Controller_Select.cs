using System;
using UnityEngine;

/// <summary>
/// Hands the keys to the focus frame of the page shown: each Select compares the page's scene
/// number with its own.
/// </summary>
public class Controller_Select : MonoBehaviour
{
    protected static Controller_Select instance = null;
    public Select[] selects;

    public static Controller_Select Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    public void GetSelectControl(string page)
    {
        int sceneNum = (int)(FocusFrame)Enum.Parse(typeof(FocusFrame), page);
        for (int i = 0; i < selects.Length; i++)
        {
            selects[i].ControlSelectFlag(sceneNum);
        }
    }
}
