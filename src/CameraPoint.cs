/*
 * Declares an empty component with no fields or behaviour of its own.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CameraPoint : MonoBehaviour
{
}
