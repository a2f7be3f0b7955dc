/*
 * Sends this object's NavMeshAgent toward the main camera's position at start, then re-targets it
 * every 0.1 s so it chases the camera. Re-targeting is skipped while the camera has no parent,
 * which leaves the last destination in place.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NavPathInit : MonoBehaviour {
	
	private NavMeshAgent agent;
	// Use this for initialization
	public virtual void Start (){
		agent = GetComponent<NavMeshAgent>();
		agent.SetDestination(Camera.main.transform.position);
		
		StartCoroutine(Repath());
		
	}
	
	public virtual IEnumerator Repath (){
		while(true){
			yield return new WaitForSeconds(0.1f);
			
			agent = GetComponent<NavMeshAgent>();
			if(Camera.main.transform.parent != null)
			agent.SetDestination(Camera.main.transform.position);
			}
			
	}
	
}
