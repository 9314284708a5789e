// Question: What does this script do?
//
// Answer: It combines meshes at game start. This allows you to keep your
// meshes organized for editing, while providing to the end users the
// performance of having fewer meshes. It has to be ran on meshes which share
// the same material.

using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour
{
	
	/// <summary>
	/// Runs once at Start. Children moved later are not reflected in the combined meshes.
	/// </summary>
	void Start()
	{
		// Our mesh (the parent) has a transform component (named transform) with a position, scale, and rotation.
		// We need to store its transformation matrix so that we can transform the vertices of its children to match.
		Matrix4x4 myTransform = transform.worldToLocalMatrix;

		// This dictionary maps materials to lists of meshes that use that material.
		var sharedMaterialToMeshFilters = new Dictionary<Material, List<CombineInstance>>();

		// This goes through all the renderers on this game object and chil objects and adds the sharedMaterials of each renderer to our dictionary.
		MeshRenderer[] meshRenderers = GetComponentsInChildren<MeshRenderer>();
		// Every non-null material gets a key, including materials used only by multi-material
		// renderers. Those materials end up with an empty list and an empty combined object.
		foreach (MeshRenderer meshRenderer in meshRenderers)
		{
			foreach(Material material in meshRenderer.sharedMaterials)
			{
				if(material != null && !sharedMaterialToMeshFilters.ContainsKey(material))
				{
					sharedMaterialToMeshFilters.Add(material, new List<CombineInstance>());
				}
			}
		}

		// We could also directly use all the mesh filters (including our own)...
		MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
		foreach (MeshFilter meshFilter in meshFilters)
		{
			// Get the renderer
			if(meshFilter.sharedMesh == null)
			{
				// Filters without a mesh are left as they are.
				continue;
			}

			Renderer curRenderer = meshFilter.GetComponent<Renderer>();
			if(curRenderer.sharedMaterial == null)
			{
				continue;
			}

			// Verify this is not a multi material mesh
			if(curRenderer.sharedMaterials.Length > 1)
			{
				// Multi-material meshes keep their own renderer and are not merged.
				continue;
			}

			// Create the CombineInstance and move it from local space to world space
			var instance = new CombineInstance();
			instance.mesh = meshFilter.sharedMesh;
			instance.transform = myTransform * meshFilter.transform.localToWorldMatrix;

			// Add it to the list of meshes associated with the shared material we got from the renderer
			sharedMaterialToMeshFilters[curRenderer.sharedMaterial].Add(instance);

			// Destroy the mesh renderer, because we don't need it anymore
			Destroy(curRenderer);
		}

		// Go through the dictionary, which is keyed by materials and contains lists of meshes per material.
		foreach(Material material in sharedMaterialToMeshFilters.Keys)
		{
			// Create a new game object
			var go = new GameObject("Combined mesh");
			// An identity local transform is needed because the instance matrices are already
			// relative to this parent.
			go.transform.parent = transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;

			// Add a mesh filter
			var filter = go.AddComponent<MeshFilter>();
			// Combine the meshes that are associated with this material and assign the filter the combined mesh
			filter.mesh.CombineMeshes(sharedMaterialToMeshFilters[material].ToArray(), true, true);
		
			// Add a renderer and assign it this material
			var curRenderer = go.AddComponent<MeshRenderer>();
			curRenderer.material = material;
		}
	}
}
