using UnityEngine;

public class GizmoObject : MonoBehaviour
{
	public Color GizmoColor = Color.white;
	public float GizmoSize = 1;

	void OnDrawGizmos()
	{
		// The ray points along local forward and is always 2 units long, whatever GizmoSize is.
		Vector3 normal = transform.TransformDirection(Vector3.forward);
		normal *= 2;
		Gizmos.color = GizmoColor;
		Gizmos.DrawRay(transform.position, normal);
		// Ustvarimo matriko, ki bo premaknjena na lokacijo objekta, prav takšne rotacije in velikosti.
		Matrix4x4 M = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one*GizmoSize);
		// The cube's scale comes from both the matrix and the size passed to it, so its edge is
		// GizmoSize squared: a size of 2 draws a cube 4 units wide.
		Gizmos.matrix = M; // Nastavimo matriko za vse nadaljnje klice metod Gizmos
		Gizmos.DrawCube(Vector3.zero, Vector3.one*GizmoSize);
	}
}
