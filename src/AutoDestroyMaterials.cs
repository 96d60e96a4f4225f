/*
 * Destroys a renderer's material instances when its object is destroyed. The root copy adds a
 * non-root copy to every child that holds a Renderer or ParticleSystem, so each of those cleans up
 * its own materials.
 */
using UnityEngine;

public class AutoDestroyMaterials : MonoBehaviour
{
	[System.NonSerialized]
	public bool IsRoot = true;
	
	// Use this for initialization
	void Start ()
	{
		if (IsRoot) {
			Renderer[] rs = GetComponentsInChildren<Renderer> ();
			foreach (var r in rs) {
				r.gameObject.AddComponent<AutoDestroyMaterials> ().IsRoot = false;
			}
			
			ParticleSystem[] pss = GetComponentsInChildren<ParticleSystem> ();
			foreach (var ps in pss) {
				ps.gameObject.AddComponent<AutoDestroyMaterials> ().IsRoot = false;
			}
		}
	}
	
	void OnDestroy ()
	{
		var r = GetComponent<Renderer> ();
		if (r != null && r.materials != null) {
			foreach (var m in r.materials) {
				DestroyImmediate (m);
			}
		}
	}
}
