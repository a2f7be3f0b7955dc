/*
 * Activate gives every child MeshRenderer the elmat material, then spawns the Objects/ItemRemote
 * resource at a fixed world position.
 */
using UnityEngine;

[System.Serializable]
public class cy : MonoBehaviour
{
	public Material elmat;
	
	
	public virtual void Activate()
	{
	Component[] floor = gameObject.GetComponentsInChildren(typeof(MeshRenderer));
	
	foreach (MeshRenderer mr in floor)
	{
			mr.material = elmat;
		}
	
	Instantiate(Resources.Load("Objects/ItemRemote", typeof(GameObject)), new Vector3(-106.4243f, 0.1f, 2.591873f), Quaternion.identity);
	}
}
