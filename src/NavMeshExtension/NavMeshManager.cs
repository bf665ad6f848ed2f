using UnityEngine;


namespace NavMeshExtension{
	/// <summary>
	/// Holds a material and a hidden renderer toggle for portal meshes; no behaviour is defined
	/// here.
	/// </summary>
	public class NavMeshManager : MonoBehaviour {

	    public Material meshMaterial;
	
	// Toggle variable to disable taggingPortals Meshes
	[HideInInspector]
	public bool rendererToggle = true;  
	


}
}
