/*
 * Sets the MeshFilter to the key mesh at an index and toggles the renderer.
 */
using UnityEngine;

public class MeshScrolling : MonoBehaviour 
{
	// Ключевые кадры - меши
	public Mesh[] meshes;

	public int SetCurrentKey { set { GetComponent<MeshFilter>().mesh = meshes[value]; } }

	public bool Show { set { renderer.enabled = value; } }
}
