/*
 * Holds gizmo display settings, hidden from the Inspector, for one curve point.
 */
using UnityEngine;

public class CurvedLinePoint : MonoBehaviour {
	
    [HideInInspector]
	public bool showGizmo = true;
	[HideInInspector]
	public float gizmoSize = 0.1f;
	[HideInInspector]
	public Color gizmoColor = new Color(1,0,0,0.5f);
		
}
