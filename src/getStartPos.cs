using UnityEngine;

/// <summary>
/// Records localPosition in Awake, before any Start or tween moves the object, giving a fixed rest
/// point.
/// </summary>
public class getStartPos : MonoBehaviour {
	public Vector3 startPos;
	// Use this for initialization
	void Awake () 
	{
		startPos = this.transform.localPosition;
	}
}
