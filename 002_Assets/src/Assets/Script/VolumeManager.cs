/*
 * Unity MonoBehaviour component exposing two public parameterless methods, Main and ChangeVolume,
 * which have empty bodies.
 */
using System;
using UnityEngine;

[Serializable]
public class VolumeManager : MonoBehaviour {
	public void Main() {
	}

	public void ChangeVolume() {
	}
}
