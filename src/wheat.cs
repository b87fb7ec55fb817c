/*
 * Scene component with no behaviour; its only method, Main, is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class wheat : MonoBehaviour
{
    public virtual void Main()
    {
    }
}
