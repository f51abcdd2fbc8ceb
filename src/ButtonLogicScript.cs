/*
 * Holds the touched flag GameLogicScript uses to block answers while one is being judged.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonLogicScript : MonoBehaviour
{
    public bool touched;

    public virtual void Main()
    {
    }
}
