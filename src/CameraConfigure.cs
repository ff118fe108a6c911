/*
 * Serializable string record of camera minValue and maxValue plus a value A.
 */
using UnityEngine;
using System;
[Serializable]
public class CameraConfigure 
{
    public string minValue;
    public string maxValue;
    public string A;
}
