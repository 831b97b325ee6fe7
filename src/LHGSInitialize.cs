/*
 * Component that also runs in edit mode; its only member, Main, is empty.
 */
using System;
using UnityEngine;
[Serializable]
[ExecuteInEditMode()]
public class LHGSInitialize : MonoBehaviour
{
    public virtual void Main()
    {
    }
}
