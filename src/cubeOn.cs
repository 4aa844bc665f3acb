/*
 * Spawns obstacle, coin and star patterns far ahead of the player while gameOn is 1. Distance
 * travelled is summed from gameController.speed, and each time it passes gameController.timing one
 * pattern is chosen at random and instantiated near z 100, after which the sum restarts. The stage
 * number nowpart sets how many patterns can be chosen and, inside several patterns, how many
 * copies are placed. Spawned objects move toward the player by themselves, using the spawner's
 * rotation.
 */
using UnityEngine;

[System.Serializable]
public class cubeOn : MonoBehaviour {
	public GameObject cube1Pf;
	public GameObject cube2Pf;
	public GameObject cube3Pf;
	public GameObject cube4Pf;
	public GameObject cube5Pf;
	public GameObject cube5_Pf;
	public GameObject cube6Pf;
	public GameObject cube7Pf;
	public GameObject cube8Pf;
	public GameObject cube9Pf;
	public GameObject coinPf;
	public GameObject starPf;
	
	/// <summary>
	/// Distance scrolled since the last spawn, in world units.
	/// </summary>
	private float kyori;
	
	/// <summary>
	/// Exclusive upper bound for the pattern roll, fixed once in Start.
	/// </summary>
	private int cubeLevel;

	public void Start (){
		
		
		// Stages 1 to 5 map to 6 to 10, so stage 1 rolls patterns 0 to 5 and stage 5 rolls 0 to 9.
		// Any other stage leaves the bound at 0.
		int level=gameController.nowpart;
		if(level==1)cubeLevel=6;
		if(level==2)cubeLevel=7;
		if(level==3)cubeLevel=8;
		if(level==4)cubeLevel=9;
		if(level==5)cubeLevel=10;
		
	}
	
	// Update is called once per frame
	public void  Update (){
		
		
		if(gameController.gameOn==1){
			
			kyori+=gameController.speed*Time.deltaTime;
			
			// Example: speed 20 and timing 30 give a spawn roughly every 1.5 seconds.
			if(kyori>gameController.timing){
				// Integer Range excludes the maximum, so with cubeLevel 8 the roll is 0 to 7.
				// Pattern 6 first appears in stage 2, pattern 7 in stage 3, pattern 8 in stage 4
				// and pattern 9 only in stage 5.
				int shuffle=Random.Range(0,cubeLevel);
				// Unlike cubeLevel, the stage is read again on every spawn.
				int part=gameController.nowpart;
				
				
				if(shuffle==0){//cube1
						if(part==1){
							float cuex = Random.Range(-3.5f,3.5f);
							float cuey =Random.Range(2,4.5f);
							Instantiate(cube1Pf,new Vector3(cuex,cuey,100),transform.rotation);
						}
						
					
						// Two blocks 4.6 apart around a shared random centre.
						if(part==2||part==3||part==4){
							float duex = Random.Range(-3f,3f);
							float duey =Random.Range(2,4.5f);
							Instantiate(cube1Pf,new Vector3(duex-2.3f,duey,100),transform.rotation);
							Instantiate(cube1Pf,new Vector3(duex+2.3f,duey,100),transform.rotation);
						}
						// Three blocks in a staggered V: the outer pair is 3 to the sides at z 96,
						// and the middle one sits 8 further back at z 104.
						if(part==5){
							float dduex =Random.Range(-2f,2f);
							float dduey =Random.Range(2,4.0f);
							Instantiate(cube1Pf,new Vector3(dduex-3,dduey+0.5f,96),transform.rotation);
							Instantiate(cube1Pf,new Vector3(dduex,dduey,104),transform.rotation);
							Instantiate(cube1Pf,new Vector3(dduex+3,dduey-0.5f,96),transform.rotation);
						}
			}
			
			
			if(shuffle==1){//cube2
				// Stages 1 and 2 place one block. Stages 3 to 5 place two blocks 4.8 apart.
				if(part==1||part==2){
					float cc2tan =Random.Range(-2f,4f);
				Instantiate(cube2Pf,new Vector3(cc2tan,3,100),transform.rotation);
					
				
					// Integer roll of 0 to 2, so the star appears in one spawn out of three, 2
					// units left of the block.
					int star1=Random.Range(0,3);
					if(star1==2)Instantiate(starPf,new Vector3(cc2tan-2,3,100),transform.rotation);
				}
				
				if(part==3||part==4||part==5){
					float dc2tan =Random.Range(-3f,3f);
					Instantiate(cube2Pf,new Vector3(dc2tan-2.4f,3,100),transform.rotation);
					Instantiate(cube2Pf,new Vector3(dc2tan+2.4f,3,100),transform.rotation);
				
					int star2=Random.Range(0,3);
					// Here the star sits in the gap between the two blocks.
					if(star2==2)Instantiate(starPf,new Vector3(dc2tan,3,100),transform.rotation);
				}
			}
			
			
			if(shuffle==2){//3
					if(part==1||part==2||part==3){
						float shu3zuex=Random.Range(-3.5f,3.5f);
						float shu3zuey=Random.Range(2f,3f);
						Instantiate(cube3Pf,new Vector3(shu3zuex,shu3zuey,100),transform.rotation);
						// The coin floats 2 units above the block.
						Instantiate(coinPf,new Vector3(shu3zuex,shu3zuey+2,100),transform.rotation);
					}
						
					if(part==4||part==5){
						float shu3zuex2=Random.Range(-2.5f,2.5f);
						float shu3zuey2=Random.Range(2f,3f);
						Instantiate(cube3Pf,new Vector3(shu3zuex2-3,shu3zuey2,100),transform.rotation);
						Instantiate(cube3Pf,new Vector3(shu3zuex2+3,shu3zuey2,100),transform.rotation);
					
						// With two blocks, the coin goes above one of them at even odds.
						int coinSide=Random.Range(0,2);
						if(coinSide==0)Instantiate(coinPf,new Vector3(shu3zuex2-3,shu3zuey2+2,100),transform.rotation);
						if(coinSide==1)Instantiate(coinPf,new Vector3(shu3zuex2+3,shu3zuey2+2,100),transform.rotation);
					}
			
			
			}
			
			if(shuffle==3){//4
			
				// The block goes either far left at height 2.25 or far right at height 3. In both
				// cases the coin is centred.
				int side=Random.Range(0,2);
				if(side==0){
					Instantiate(cube4Pf,new Vector3(-4,2.25f,100),transform.rotation);
					Instantiate(coinPf,new Vector3(0,2.25f,100),transform.rotation);
				}
				
				if(side==1){
					Instantiate(cube4Pf,new Vector3(+4,3,100),transform.rotation);
					Instantiate(coinPf,new Vector3(0,2.25f,100),transform.rotation);
				}
				
			}
			
			
			
			if(shuffle==4){//5
			
				
					float cu5zuex=Random.Range(-2.5f,2.5f);
					float cu5zuey=Random.Range(3,4.5f);
					Instantiate(cube5Pf,new Vector3(cu5zuex,cu5zuey,100),transform.rotation);
					// Both prefabs occupy exactly the same position.
					Instantiate(cube5_Pf,new Vector3(cu5zuex,cu5zuey,100),transform.rotation);
					
			}
			
			if(shuffle==5){//6
			
				
					float cu6zuex=Random.Range(-3.5f,3.5f);
					float cu6zuey=Random.Range(2f,3f);
					// A column of three blocks at z 96, 100 and 104, with coins above the front
					// and back blocks only.
					Instantiate(cube3Pf,new Vector3(cu6zuex,cu6zuey,96),transform.rotation);
					Instantiate(coinPf,new Vector3(cu6zuex,cu6zuey+2,96),transform.rotation);
					Instantiate(cube3Pf,new Vector3(cu6zuex,cu6zuey,100),transform.rotation);
					Instantiate(cube3Pf,new Vector3(cu6zuex,cu6zuey,104),transform.rotation);
					Instantiate(coinPf,new Vector3(cu6zuex,cu6zuey+2,104),transform.rotation);
			}
			
			if(shuffle==6){//7
					// The coin is 2 to the right of the block, so it spans x from -3 to 3.
					float cu7zuex=Random.Range(-5f,1f);
					Instantiate(cube6Pf,new Vector3(cu7zuex,3.5f,100),transform.rotation);
					Instantiate(coinPf,new Vector3(cu7zuex+2,3.5f,100),transform.rotation);
			}
			if(shuffle==7){
					float cu8zuex=Random.Range(-3f,3f);
					// A low block at height 1.8 with a coin above it at 3.5.
					Instantiate(cube7Pf,new Vector3(cu8zuex,1.8f,100),transform.rotation);
					Instantiate(coinPf,new Vector3(cu8zuex,3.5f,100),transform.rotation);
			}
			
			if(shuffle==8){//9
			
				Instantiate(cube8Pf,new Vector3(0,4,100),transform.rotation);
			
			}
			
			if(shuffle==9){//10
			
				Instantiate(cube9Pf,new Vector3(0,3,100),transform.rotation);
			
			}
			
			
			
				// The counter is zeroed rather than reduced by timing, so any distance beyond the
				// threshold in that frame does not carry over.
				kyori=0;
			}
		}
	}
}
