/*
 * Keeps maxspirits randomly chosen spirits and destroys the parent object of every other counted
 * spirit. It counts the leading non-null entries of LostSoul.spirits and stops at the first null.
 * It then draws distinct indices from Msc.MRandom until maxspirits are kept, and removes each
 * counted spirit whose index was not drawn.
 */
using UnityEngine;

[System.Serializable]
public class LostSoulPa : MonoBehaviour {

	public int maxspirits;
	
	// Use this for initialization
	public virtual void Start () {
		
		int[] kept = new int[maxspirits];
		
		int count = 0;
		int stop = 0;
		
		for(int w=0;w<LostSoul.spirits.Length;w++){
			
			if(LostSoul.spirits[w] != null){
				stop++;
			}else{
				break;	
			}
			
		}
		
		while(count < maxspirits){
			

			
			int numero = Msc.MRandom(0,stop - 1);
			
			// The pick is kept only when it matches no pick kept so far.
			for(int i=0;i <= count; i++){
				
				if(i < count && kept[i] == numero){
					
					break;
				}else if(i == count){
					kept[count] = numero;
					count++;
					break;
				}
				
			}
			
		}
		
		Debug.Log("la cantidad de espiritus actual es : " + stop);
		
		for(int i=0;i< stop;i++){
			
			for(int w=0;w< maxspirits;w++){
			
			// A spirit is destroyed only when it has been compared with every kept index, up to
			// the last one, without a match.
			if(i != kept[w]){
				
				if(w == (maxspirits -1)){
					Destroy(LostSoul.spirits[i].transform.parent.gameObject);
					break;	
				}
				
			}else{	
				break;
			}
				
			}
		
		}
		
		
	}
}
