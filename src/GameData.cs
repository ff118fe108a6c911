/*
 * ScriptableObject asset storing a tank mesh shadow toggle and a VFXEnum choice.
 */
using UnityEngine;
using System;

[Serializable]
public class GameData : ScriptableObject
{
    public bool useTankMeshShadow;
    public VFXEnum vfxEnum;
}
