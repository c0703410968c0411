/*
 * Serializable plain data holder pairing a string value, a selection flag and a Unity Rect.
 */
using UnityEngine;

[System.Serializable]
public class ToggleAction 
{
    public string currentValue;
    public bool isSelected;
    public Rect position;

    //Constructors

    public ToggleAction()
    {

    }

}
