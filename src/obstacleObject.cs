/*
 * Serializable holder pairing an obstacle GameObject with a Vector3 location.
 */
using System;
using UnityEngine;

[System.Serializable]
public class obstacleObject {

	public GameObject obstacle_gameObject;
	public Vector3 obstacle_location;
	
}
