/*
 * Empty behaviour whose constructor and Unity callbacks all do nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class NewBehaviourScript : MonoBehaviour {
	public NewBehaviourScript() {
	}
	public virtual void Start() {
	}
	public virtual void Update() {
	}
	public virtual void Main() {
	}
}
