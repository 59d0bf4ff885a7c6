using UnityEngine;

[System.Serializable]
public class SpawnItems{
	public GameObject gamePiece;
	public float likelihood;
	public bool isIncreasedByFire;
	public bool isDecreasedByFire;
	
	public bool isDecreasedByWater;
	
	public bool isUnlocked;
}



[System.Serializable]
public class spawner : MonoBehaviour {
	
	// controls how often objs are dropped
	public float spawnRate = 2.0f;
	
	// gamepieces.
	public SpawnItems[] allSpawnItems;
	
	
	
	
	// START
	public virtual void  Start (){
		// check for buildings of 5+ of a certain type to player ALL/SOME waters more likely, for example.
		CheckForFireBuildings();
		CheckForWaterBuildings();
		CheckForMiningBuildings();
		
		
		
		// repeatedly spawn gameobjects
		InvokeRepeating("Spawn", Random.Range(.5f, .5f), spawnRate);
	}
	
	
	
	// UPDATE
	public virtual void  Update (){
		
	}
	
	
	
	
	public virtual void  CheckForWaterBuildings (){
		var player = GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS");
        
        
        // check all the water buildings
		for (var i = 32; i <= 36 ; i++){
			if (player.GetComponent<playerstats>().playerInventory[i].owned){
				// Each owned building applies the multiplier again, so the effects compound
				// instead of being applied once.
				AlterAllSpawns_Water(.5f);
			}
		}
	}
	
	
	public virtual void  AlterAllSpawns_Water ( float multiplier  ){
		// tells what to do with gamepieces that must be altered from water
		
		// check each & alter those items which are indicated to be altered.
		for (var i = 0 ; i < allSpawnItems.Length; i++){
			if (allSpawnItems[i].isDecreasedByWater){
				allSpawnItems[i].likelihood = allSpawnItems[i].likelihood * multiplier;
			}
		}
        
	}
	
	
	
	
	public virtual void  CheckForFireBuildings (){
		var player = GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS");
        
        
        // check all the fire buildings like pyre, volcano, fire crystals
        for (var i2 = 43;i2 < 48; i2++) 
        {
            if (player.GetComponent<playerstats>().playerInventory[i2].owned)
            {
            AlterAllSpawns_Fire(1.5f, .5f);
            }
        }
	}
	
	
	public virtual void  AlterAllSpawns_Fire ( float multiplier , float decreaseMultiplier  ){
		// tells what to do with gamepieces that must be altered from fire
		
		// check each & alter those items which are indicated to be altered.
		for (var i = 0 ; i < allSpawnItems.Length; i++){
			// An item flagged both ways is only increased, because of the else.
			if (allSpawnItems[i].isIncreasedByFire){
				allSpawnItems[i].likelihood = allSpawnItems[i].likelihood * multiplier;
			}
			else if (allSpawnItems[i].isDecreasedByFire){
				allSpawnItems[i].likelihood = allSpawnItems[i].likelihood * decreaseMultiplier;
			}
		}
        
	}
	
	
	
	
	
	public virtual void  CheckForMiningBuildings (){
		// POINTS BUILDINGS
		// reveal the new objects
		
		var player = GameObject.FindGameObjectWithTag("OBJ_PLAYERSTATS");
        
        
        // unlock all the mining building required items
        for (var i2 = 37;i2 < 43; i2++) 
        {
            if (player.GetComponent<playerstats>().playerInventory[i2].owned)
                {
                AlterAllSpawns_Mining();
                }
        }
	}
	
	
	public virtual void  AlterAllSpawns_Mining (){
		// tells what to do with gamepieces that must be altered from mining
		// check each & alter those items which are indicated to be altered.
		for (var i = 0 ; i < allSpawnItems.Length; i++){
			if (allSpawnItems[i].isUnlocked == false){
				allSpawnItems[i].isUnlocked = true;
			}
		}
		
	}
	
	
	
	
	
	
	
	public virtual void  Spawn (){
		
		// determine what piece to spawn
		SpawnGamepiece(ChooseGamepieceToSpawn());
	}
	
	
	
	
	
	public virtual void  SpawnGamepiece ( int pieceToSpawn  ){
		var randX = Random.Range(-13f, 13f);
		// x is spread to about ±23.4, while height still uses the unscaled x: randX 9 gives (16.2,
		// 21).
		var spawnPoint = new Vector3((randX*1.8f), 18+(randX / 3), -.1f);
		var angle = Quaternion.Euler(0,0,180);
		
		GameObject.Instantiate(allSpawnItems[pieceToSpawn].gamePiece, spawnPoint, angle);
	}
	
	
	
	
	
	public virtual int ChooseGamepieceToSpawn (){
		// tells what Spawn Item index to spawn.
		var returnPiece = 0;
		
		// find total weight of the unlocked items first
		float totalChance = 0;
		for (var i = 0;i < allSpawnItems.Length;i++) {
			if (allSpawnItems[i].isUnlocked) totalChance = totalChance + allSpawnItems[i].likelihood;
		}
		
		// one roll, laid over the unlocked items' chances in turn
		var randomNumber = Random.Range(0f, 100f);
		float passedChance = 0;
		
		// go through random chances to spawn an object
		for (var i2 = 0;i2 < allSpawnItems.Length;i2++) {
			
			var thisPercentageChance = (allSpawnItems[i2].likelihood/totalChance*100);
			if (allSpawnItems[i2].isUnlocked) passedChance = passedChance + thisPercentageChance;
			
			// When no unlocked item has a chance, index 0 is returned.
			if (randomNumber <= passedChance && allSpawnItems[i2].isUnlocked){
				// spawn required object normally
				
				returnPiece = i2;
				break;
			}
		}
		
		
		return returnPiece;
	}
}
