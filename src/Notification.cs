/*
 * Holds one named message: the component that sent it, its name and an optional payload, which the
 * two-argument constructor leaves null.
 */
using System;
using UnityEngine;

public class Notification
{
    #region Public Variables

    public Component sender;
    public string name;
    public System.Object data;

    #endregion

    #region Constructors
    public Notification(Component aSender, string aName)
    {
        sender = aSender;
        name = aName;
        data = null;
    }

    public Notification(Component aSender, string aName, System.Object aData)
    {
        sender = aSender;
        name = aName;
        data = aData;
    }
    #endregion
}
