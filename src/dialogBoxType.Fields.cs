/*
 * Declares the dialog box's data: its item type and effect, its button, yes and no objects, on,
 * off, parent and initial positions, a prefab name with scale, rotation and speed, two animation
 * names, and flags for 3D-text rotation and for being open.
 */
using System;
using UnityEngine;

public partial class dialogBoxType
{
    public typesOfItems itemType;
    public enum_dialogBoxEffects dialogEffect;
    public GameObject buttonObject;
    public GameObject yesGameObject;
    public GameObject noGameObject;
    public Vector3 onPosition;
    public Vector3 offPosition;
    public Vector3 parentPosition;
    public Vector3 initialPosition;
    public String thisPrefab;
    public Vector3 prefabScale;
    public float speed;
    public Vector3 prefabEuler;
    public String animationNameLoop;
    public String animationNameStart;
    public Boolean rotate3DText;
    public Boolean isCurrentlyOpen;
}
